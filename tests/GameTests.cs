/*
 * Drives the game from start to finish through Program.Command text lines, as a user would. Each
 * test starts the scenes fresh, then issues clicks, frames, touches and mouse moves. It checks the
 * results by reading on-screen texts, button states, object positions and player fields. xUnit
 * builds a new instance for each test, but static state such as Time.deltaTime and
 * Application.persistentDataPath carries over, so tests set it in the constructor or put it back
 * after changing it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The game's screens and minigames, through the scenes of the example as a user drives them.</summary>
public class GameTests
{
    public GameTests()
    {
        // A fresh temporary folder for each test keeps saves written by one test from being loaded
        // by another. It also keeps them out of the machine's own save folder.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        // Set after the folder so anything the start reads or saves uses the new one.
        Scenes.Start();
    }

    /// <summary>
    /// Read anew at each use because Reset replaces the current player, as the reset test shows.
    /// </summary>
    static CharacterInventory P => CharacterInventory.current;
    static TimeScript Clock => GameObject.Find("TimeManager").GetComponent<TimeScript>();
    /// <summary>
    /// Runs each line as one command and joins their outputs; the wanderer test waits on an empty
    /// result from a frame.
    /// </summary>
    static string Do(params string[] lines) => string.Concat(lines.Select(Program.Command));
    /// <summary>
    /// Collects the text of every object with this name, in engine order. A list of cards gives one
    /// entry per card, and the array is empty when none exist.
    /// </summary>
    static string[] Shown(string name) => Engine.All().Where(g => g.name == name).Select(g => g.GetComponent<Text>().text).ToArray();
    static bool On(string button) => GameObject.Find(button).GetComponent<Button>().interactable;
    static Vector3 At(string name) => GameObject.Find(name).transform.position;
    /// <summary>
    /// Loads every item prefab under PreFabs/Items/ plus the given subfolder.
    /// </summary>
    static Item[] Gear(string path) => Resources.LoadAll<Item>("PreFabs/Items/" + path);

    [Fact]
    public void HudShowsGpEssenceTimeAndStrikes()
    {
        Do("click Play");
        P.numStrikes = 2;
        // A frame passes so the HUD picks up the strike count set directly; two strikes show as
        // "II".
        Do("frame");
        Assert.Equal(new[] { "GP: 100", "Essence: 40", "Time: Morning Day: 1", "II" }, new[] { "GP", "Essence", "Time", "Strikes" }.Select(n => Shown(n)[0]));
    }

    [Fact]
    public void ShopListsTheNextTierAndSells()
    {
        Do("click Play", "click ShopButton");
        Assert.Equal(new[] { "Knight Blade", "Knight Mail", "Copper Ring", "Potion", "Elixir", "Draught" }, Shown("Name"));
        Assert.False(On("InventoryButton"));
        Do("click ShopCard 1");
        // Starting GP is 100, so the first blade costs 30.
        Assert.Equal(70, P.curGP);
        Assert.Equal(1, P.SlotCheck(ItemType.Weapon));
        // After the purchase, the weapon card moves up to the next tier.
        Assert.Equal("Knight Great Blade", Shown("Name")[0]);
        Do("click CloseShop");
        Assert.Empty(Shown("Name"));
        Assert.True(On("InventoryButton"));
    }

    [Fact]
    public void ConcoctionsGoToCountersAndTooLittleGpBuysNothing()
    {
        // Registers an extra concoction prefab before Play, so the shop has a seventh card to
        // click.
        Item tonic = Engine.Prefab(new GameObject("Tonic"), "PreFabs/Items/Concoctions").AddComponent<Item>();
        (tonic._ItemName, tonic._IType) = ("Tonic", ItemType.Concoction);
        Do("click Play", "click ShopButton", "click ShopCard 4", "click ShopCard 5", "click ShopCard 6", "click ShopCard 7");
        // The four buys cost 45 of the 100 GP; two potions means the Tonic is counted with the
        // potions.
        Assert.Equal((2, 1, 1, 55), (P.numPotions, P.numElixirs, P.numDraughts, P.curGP));
        // With 5 GP the blade costs more than the player has, so GP stays and slot 0 stays empty.
        P.curGP = 5;
        Do("click ShopCard 1");
        Assert.Equal(5, P.curGP);
        Assert.Null(P._pInv[0]);
    }

    [Fact]
    public void BlacksmithCraftsTheNextTierAndSpendsItsTime()
    {
        Do("click Play", "click ProfessionButton", "click ListCraftables");
        Assert.Equal(new[] { "Knight Blade", "Knight Mail" }, Shown("Title"));
        Do("click CraftCard 1");
        // Each craft costs essence and one time of day. The blade takes essence from 40 to 30 and
        // Morning to Afternoon; the great blade takes 20 more and reaches Night, leaving only the
        // mail listed.
        Assert.Equal((30, TimeOfDay.Afternoon), (P.curEssence, Clock._ToD));
        Assert.Equal(new[] { "Knight Great Blade", "Knight Mail" }, Shown("Title"));
        Do("click CraftCard 1");
        Assert.Equal((10, TimeOfDay.Night), (P.curEssence, Clock._ToD));
        Assert.Equal(new[] { "Knight Mail" }, Shown("Title"));
        P.curEssence = 5;
        Do("click CraftCard 1");
        // With 5 essence the mail craft changes nothing; the two crafted items remain the only
        // ones held.
        Assert.Equal((5, 2), (P.curEssence, P._pInv.Count(i => i != null)));
    }

    [Fact]
    public void CraftingFollowsTheProfession()
    {
        P._pProf = PlayerProfession.Apothecary;
        Do("click Play", "click ProfessionButton", "click ListCraftables");
        Assert.Equal(new[] { "Potion", "Elixir", "Draught" }, Shown("Title"));
        Do("click CraftCard 2");
        Assert.Equal((1, 30), (P.numElixirs, P.curEssence));
        // Reset returns to the start scene so a second profession can be set before playing again.
        Do("click Reset");
        P._pProf = PlayerProfession.Jeweler;
        Do("click Play", "click ProfessionButton", "click ListCraftables");
        Assert.Equal(new[] { "Copper Ring" }, Shown("Title"));
    }

    [Fact]
    public void InventoryEquipsOneItemASlot()
    {
        foreach (Item item in Gear("Knight")) P.addItem(item);
        P.addItem(Gear("Concoctions")[0]);
        Do("click Play", "click InventoryButton");
        // Blank names are dropped from the comparison; the added concoction is not among the named
        // cards.
        Assert.Equal(new[] { "Knight Blade", "Knight Great Blade", "Knight Mail", "Knight Plate" }, Shown("Name").Where(n => n != "").ToArray());
        Assert.False(On("Use Elixir"));
        Assert.False(On("ShopButton"));
        // Two clicks on the first unequipped card swap the order of the two weapons.
        Do("click UnequippedCard 1", "click UnequippedCard 1");
        Assert.Equal(new[] { "Knight Great Blade", "Knight Blade", "Knight Mail", "Knight Plate" }, Shown("Name").Where(n => n != "").ToArray());
        P.numElixirs = 1;
        // Closing and reopening shows the changed counter: the button turns on and reads "Use
        // Elixir (1)".
        Do("click CloseInventory", "click InventoryButton");
        Assert.True(On("Use Elixir"));
        Assert.Equal("Use Elixir (1)", Shown("Text")[0]);
    }

    [Fact]
    public void ProfessionWorkEarnsEssenceAndTime()
    {
        Do("click Play", "click ProfessionButton");
        Assert.Equal(Color.red, GameObject.Find("ProfessionScreen").GetComponent<Image>().color);
        Assert.False(On("ShopButton"));
        Do("click Work");
        // Work adds 10 essence to the starting 40, spends one time of day and closes the screen.
        Assert.Equal((50, TimeOfDay.Afternoon), (P.curEssence, Clock._ToD));
        Assert.Null(GameObject.Find("ProfessionScreen"));
        Assert.Contains("Time: Afternoon Day: 1", Do("show"));
    }

    [Fact]
    public void TimeRollsOverToTheNextDayAndWeek()
    {
        // Four steps make a day, so four give Morning of day 2. Twenty-four more are six days,
        // reaching day 8, which rolls to day 1 of week 2: a week is seven days.
        for (int i = 0; i < 4; i++) Clock.AdvanceTime();
        Assert.Equal((TimeOfDay.Morning, 2, 1), (Clock._ToD, Clock.day, Clock.week));
        for (int i = 0; i < 24; i++) Clock.AdvanceTime();
        Assert.Equal((TimeOfDay.Morning, 1, 2), (Clock._ToD, Clock.day, Clock.week));
    }

    [Fact]
    public void QuestChainUnlocksItsNextStepAndPaysAtTheLast()
    {
        Do("click Play", "click QuestsButton");
        Assert.Equal(new[] { "Knight Training", "Fetch Water", "Wolf Tracks" }, Shown("Title"));
        // Taking the third quest and then working one time step unlocks the chain's next step,
        // Wolf Den.
        Do("click QuestCard 3", "click CloseQuests", "click ProfessionButton", "click Work", "click QuestsButton");
        Assert.Equal(new[] { "Wolf Den" }, Shown("Title"));
        Do("click QuestCard");
        // The last step pays: GP from 100 to 140, essence from 50 to 60, and a Copper Ring in the
        // first slot.
        Assert.Equal((140, 60, "Copper Ring"), (P.curGP, P.curEssence, P._pInv[0]._ItemName));
        Do("click CloseQuests", "click QuestsButton", "click CloseQuests");
        // After one more time step the board shows only its placeholder title.
        Clock.AdvanceTime();
        Do("click QuestsButton");
        Assert.Equal(new[] { "No Quests Available" }, Shown("Title"));
    }

    [Fact]
    public void QuestsAreChosenByClassAndShownEightAtMost()
    {
        P._pClass = PlayerClass.Rogue;
        // Nine extra general quests push the total past the eight shown. The Rogue sees its own
        // training first and not the wolf quest.
        for (int i = 0; i < 9; i++) Scenes.MakeQuest("PreFabs/Week1/General", "Extra", "Extra", TimeOfDay.Morning, 1, 1, 0, 0);
        Do("click Play", "click QuestsButton");
        Assert.Equal(8, Shown("Title").Length);
        Assert.Equal(new[] { "Rogue Training", "Fetch Water" }, Shown("Title")[..2]);
        Assert.DoesNotContain("Wolf Tracks", Shown("Title"));
    }

    [Fact]
    public void SaveIsLoadedWhenTheTownStartsAgain()
    {
        P.curGP = 7;
        // With the new folder still empty, loading leaves the player's 7 GP as it is.
        SaveLoad.Load();
        Assert.Equal(7, P.curGP);
        P.addItem(Gear("Accessories")[0]);
        Do("click Play", "click Save");
        P.curGP = 1;
        // Going to the boss battle and back starts the town again, which loads the saved 7 GP and
        // ring over the changed 1 GP.
        Do("click ToBossBattle", "click Back");
        Assert.Equal((7, "Copper Ring"), (P.curGP, P._pInv[0]._ItemName));
    }

    [Fact]
    public void ScenesChangeAndResetMakesAFreshPlayer()
    {
        Do("click Play", "click ToBossBattle");
        Assert.NotNull(GameObject.Find("Hero"));
        Assert.Null(GameObject.Find("HUD"));
        CharacterInventory first = P;
        first.curGP = 3;
        // Reset replaces the player object, so GP is back at its starting 100.
        Do("click Back", "click Reset");
        Assert.NotNull(GameObject.Find("Play"));
        Assert.Null(GameObject.Find("HUD"));
        Assert.NotSame(first, P);
        Assert.Equal(100, P.curGP);
    }

    static void Boss() => Do("click Play", "click ToBossBattle");

    [Fact]
    public void TouchRunsRightOrLeftOfTheMiddle()
    {
        Boss();
        Do("touch 700");
        Assert.Equal(6, GameObject.Find("Hero").GetComponent<Rigidbody2D>().velocity.x, 3);
        // Time.deltaTime is shared static state, so it is put back to 0.02 for later tests. At a
        // quarter step the run speed is still 6, leftward since 100 is left of the middle of the
        // 800-wide screen.
        Time.deltaTime = 0.005f;
        Do("touch 100");
        Time.deltaTime = 0.02f;
        Assert.Equal(-6, GameObject.Find("Hero").GetComponent<Rigidbody2D>().velocity.x, 3);
    }

    [Fact]
    public void PatrolGoesOnToTheNextPoint()
    {
        Boss();
        // 120 frames at 0.02 s give 2.4 s of walking.
        Do("frame 120");
        Assert.Equal(At("Point2"), GameObject.Find("Patroller").GetComponent<UnityEngine.AI.NavMeshAgent>().destination);
    }

    [Fact]
    public void RandomPatrolWalksToASpot()
    {
        Boss();
        bool AtASpot() => new[] { "Spot1", "Spot2", "Spot3" }.Any(s => Vector3.Distance(At(s), At("Wanderer")) < 0.2f);
        Assert.False(AtASpot());
        // Runs one frame at a time, up to 200, until a frame gives no output and the wanderer is
        // within 0.2 of a spot.
        Assert.Contains(Enumerable.Range(0, 200), _ => Do("frame") == "" && AtASpot());
    }

    [Fact]
    public void RunnerFleesFromThePlayer()
    {
        Boss();
        // 200 frames are 4 s of fleeing.
        Do("frame 200");
        Assert.True(Vector3.Distance(At("Runner"), At("Hero")) > 10);
    }

    [Fact]
    public void SpawnerSpawnsAfterTwoSeconds()
    {
        Boss();
        // 95 frames are 1.9 s, still short of two seconds; 10 more make 2.1 s, and the enemy then
        // stands at the spawner's position.
        Do("frame 95");
        Assert.Null(GameObject.Find("Enemy"));
        Do("frame 10");
        Assert.Equal(At("Spawner"), At("Enemy"));
    }

    [Fact]
    public void MouseDragsTheCrate()
    {
        Boss();
        Do("mouse 10 10", "mouse 20 30");
        Assert.Equal(new Vector3(30, 0.5f, 10), At("Crate"));
        // After release the crate stays where it was, whatever the mouse does next.
        Do("release", "mouse 50 50");
        Assert.Equal(new Vector3(30, 0.5f, 10), At("Crate"));
    }

    [Fact]
    public void SplashOnlyForAStunner()
    {
        Boss();
        bool Emitting() => GameObject.Find("Splash1").GetComponent<ParticleSystem>().enableEmission;
        Do("trigger Splash");
        Assert.False(Emitting());
        // The splash starts only once the Knight is tagged Stunner, and 25 frames (0.5 s) later it
        // has stopped.
        Do("tag Knight Stunner", "trigger Splash");
        Assert.True(Emitting());
        Do("frame 25");
        Assert.False(Emitting());
    }
}
