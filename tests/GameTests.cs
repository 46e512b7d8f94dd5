/*
 * Plays the game through Host commands and checks scene names, objects found by name, animator
 * parameters and the scripts' static flags. Fresh resets those statics, which Engine.Reset leaves
 * alone, and restarts the host in a given scene, so a test can set a flag in place of earlier
 * play. Test parallelization is off for the assembly because the engine, input and scripts all
 * keep static state. Waits count in 0.02-second frames, so wait 1.1 is 55 of them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static void Fresh(string scene = "Menu")
    {
        PlayerMovement.flower = PlayerMovement.guitare = PlayerMovement.bottle = false;
        PlayerMovement.itemselected = PlayerMovement.room = PlayerMovement.canMove = false;
        TextHandler.firstLoad = true;
        Host.Start(scene);
    }

    static void Play(params string[] commands)
    {
        foreach (var command in commands) Host.Run(command);
    }

    static string Scene => SceneManager.GetActiveScene().name;
    static GameObject Find(string name) => GameObject.Find(name);
    /// <summary>
    /// Throws a NullReferenceException when no active object has that name, since Find then returns
    /// null.
    /// </summary>
    static T Get<T>(string name) => Find(name).GetComponent<T>();
    /// <summary>
    /// Gives null for a parameter never set, so an expected true or false fails plainly.
    /// </summary>
    static object Param(string name, string parameter) => Get<Animator>(name).values.GetValueOrDefault(parameter);
    /// <summary>
    /// Counts over every object not destroyed, inactive ones too.
    /// </summary>
    static int MusicManagers => Engine.objects.Count(o => o.GetComponent<MusicManager>() != null);

    [Fact]
    public void MainMenuStartsTheIntroductionShowsCreditsAndQuits()
    {
        Fresh();
        Play("press Credits", "wait 1.1");
        Assert.Equal("Credits", Scene);
        Play("press Back", "wait 1.1");
        Assert.Equal("Menu", Scene);
        // The press frame plus 45 frames is 0.92 seconds, and the scene has not changed yet. Ten
        // more frames load Introduction, so the load falls in frames 47 to 56 after the press.
        Play("press Start", "wait 0.9");
        Assert.Equal(true, Param("LevelLoader", "Start"));
        Assert.Equal("Menu", Scene);
        Play("wait 0.2");
        Assert.Equal("Introduction", Scene);
        Fresh();
        Play("press Quit");
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void MusicPlaysOnceFromTheMenuThroughTheIntroductionAndStopsAfterIt()
    {
        Fresh();
        Play("press Credits", "wait 1.1", "press Back", "wait 1.1");
        var music = Get<AudioSource>("Music");
        // Menu builds a new MusicManager on each load, so a count of one here means only one is
        // left after coming back.
        Assert.Equal(1, MusicManagers);
        Assert.True(music.isPlaying);
        Play("press Start", "wait 1.1");
        Assert.Equal("Introduction", Scene);
        Assert.Equal(1, MusicManagers);
        Assert.True(music.isPlaying);
        Play("press Skip");
        Assert.False(music.isPlaying);
        Assert.Equal(0, MusicManagers);
        // Escape shows the room's in-game menu, so its Menu button can be pressed.
        Play("wait 1.1", "down Escape", "press Menu", "wait 1.1");
        Assert.Equal("Menu", Scene);
        Assert.True(Get<AudioSource>("Music").isPlaying);
    }

    [Fact]
    public void IntroShowsFourLinesWithTheSpeakerAloneThenLoadsTheBallRoom()
    {
        Fresh();
        Play("press Start", "wait 1.1");
        var lines = new HashSet<string>();
        foreach (var speaker in new[] { "Player", "Dame", "Player", "Dame" })
        {
            Play("press Continue");
            lines.Add(Get<Text>("Text").text);
            Assert.NotNull(Find(speaker));
            // Find sees only active objects, so null means the other speaker is hidden.
            Assert.Null(Find(speaker == "Player" ? "Dame" : "Player"));
        }
        Assert.Equal(4, lines.Count);
        var music = Get<AudioSource>("Music");
        Play("press Continue");
        Assert.False(music.isPlaying);
        Play("wait 1.1");
        Assert.Equal("BallRoom", Scene);
        Fresh();
        Play("press Start", "wait 1.1", "press Skip", "wait 1.1");
        Assert.Equal("BallRoom", Scene);
    }

    [Fact]
    public void LadysQuestionHoldsThePlayerUntilAnsweredAndStaysHiddenOnLaterLoads()
    {
        var replies = new HashSet<string>();
        foreach (var answer in new[] { "Positive", "Neutral", "Negative" })
        {
            Fresh("BallRoom");
            // Twenty-five frames with the axis held must leave the player at 0 while the question
            // is open.
            Play("axis 1", "wait 0.5");
            Assert.Equal(0f, Find("Player").transform.position.x);
            Play("press " + answer, "wait 0.5");
            replies.Add(Get<Text>("Text").text);
            Assert.Null(Find("Speech"));
            Assert.True(Find("Player").transform.position.x > 0);
        }
        Assert.DoesNotContain("", replies);
        Assert.Equal(3, replies.Count);
        // Loads BallRoom again without Fresh, so TextHandler.firstLoad keeps what the answer left.
        // The first empty command ends with the load, and the second runs the new scripts.
        SceneManager.LoadScene("BallRoom");
        Play("", "");
        Assert.Null(Find("Speech"));
    }

    [Fact]
    public void AxisWalksShiftSprintsAndWalkingLeftFlipsTheSprite()
    {
        Fresh("Garden");
        PlayerMovement.canMove = true;
        var player = Find("Player").transform;
        Play("axis 1");
        // x is read after the axis frame, so only the 50 frames of wait 1 count: 1.5 units
        // walking, 2.5 sprinting.
        var x = player.position.x;
        Play("wait 1");
        Assert.Equal(1.5, player.position.x - x, 0.01);
        Assert.Equal(1f, player.localScale.x);
        Play("axis -1", "down LeftShift");
        x = player.position.x;
        Play("wait 1");
        Assert.Equal(-2.5, player.position.x - x, 0.01);
        Assert.Equal(-1f, player.localScale.x);
        Assert.Equal(-1f, Param("Player", "Speed"));
    }

    [Fact]
    public void BordersLeadThroughTheRoomsAndWithAnItemToTheFinalScene()
    {
        Fresh("BallRoom");
        Play("press Positive");
        foreach (var (axis, room) in new[] { ("1", "Garden"), ("1", "Kitchen"), ("-1", "Garden"), ("-1", "BallRoom"), ("1", "Garden") })
        {
            WalkOut(axis);
            Assert.Equal(room, Scene);
        }
        // With the bottle flag set, the same left walk from Garden must end in FinalScene instead
        // of BallRoom.
        PlayerMovement.bottle = true;
        WalkOut("-1");
        Assert.Equal("FinalScene", Scene);
    }

    static void WalkOut(string axis)
    {
        var from = Scene;
        Play("axis " + axis);
        // Each empty command is one frame; a limit of 250 frames, 5 seconds, ends the walk if no
        // border is reached.
        for (int i = 0; i < 250 && Scene == from; i++) Play("");
    }

    [Fact]
    public void GardenerGivesTheFlowerOnlyWhileNoItemIsTaken()
    {
        Fresh("Garden");
        PlayerMovement.itemselected = true;
        Play("click 0");
        Assert.False(PlayerMovement.flower);
        PlayerMovement.itemselected = false;
        Play("click 0");
        Assert.True(PlayerMovement.flower && PlayerMovement.itemselected);
    }

    [Fact]
    public void CookGivesTheGuitarOnTheRightAndTheBottleOnTheLeftHoldingThePlayerMeanwhile()
    {
        Fresh("Kitchen");
        PlayerMovement.canMove = true;
        // x = 800 and x = 600 stand for clicks on the right and on the left. The item comes on the
        // third right click or the sixth left click, and the player is held until then.
        Play("click 800", "click 800");
        Assert.False(PlayerMovement.canMove || PlayerMovement.guitare);
        Play("click 800");
        Assert.True(PlayerMovement.guitare && PlayerMovement.canMove);
        Fresh("Kitchen");
        for (int i = 0; i < 5; i++) Play("click 600");
        Assert.False(PlayerMovement.bottle || PlayerMovement.canMove);
        Play("click 600");
        Assert.True(PlayerMovement.bottle && PlayerMovement.canMove);
        Assert.False(PlayerMovement.guitare);
    }

    [Fact]
    public void NpcTurnsOnceWhenThePlayerCrossesToItsOtherSide()
    {
        Fresh("Kitchen");
        var cook = Find("Cook").transform;
        // A bare NPCTransformation at the Cook's x = 2 gets the same checks as the Cook: the
        // player starts at 0, to its left, and then moves to 2.5, to its right.
        var npc = new GameObject("Npc");
        npc.AddComponent<NPCTransformation>().gm = Find("Player");
        npc.transform.position = cook.position;
        Play("", "");
        Assert.Equal((180f, 180f), (cook.eulerAngles.y, npc.transform.eulerAngles.y));
        Find("Player").transform.position = new Vector3(2.5f, 0, 0);
        Play("", "");
        Assert.Equal((0f, 0f), (cook.eulerAngles.y, npc.transform.eulerAngles.y));
    }

    [Fact]
    public void FinalSceneClickPlaysTheEndingAndLoadsTheOutro()
    {
        Fresh("FinalScene");
        PlayerMovement.guitare = true;
        // The first empty frame starts the new scripts, so the click comes in a later frame.
        Play("", "click 0", "");
        Assert.Equal(true, Param("Player", "Guitare"));
        Assert.Equal(false, Param("Player", "Flower"));
        Assert.Null(Find("Text"));
        Play("wait 2.4");
        Assert.Equal("FinalScene", Scene);
        // Counting from the click frame, 121 frames keep FinalScene, and the load comes by frame
        // 131.
        Play("wait 0.2");
        Assert.Equal("OutroScene", Scene);
        Fresh("FinalScene");
        PlayerMovement.bottle = true;
        Play("", "click 0");
        Assert.NotNull(Find("Text"));
    }

    [Fact]
    public void OutroReactsToTheItemThenLoadsTheCreditsAndResetsTheRun()
    {
        Fresh("OutroScene");
        // These flags stand for a run that ended with the bottle. The credits load must clear them
        // and set firstLoad back to true; wait 6.3 is 315 frames.
        PlayerMovement.room = PlayerMovement.bottle = PlayerMovement.itemselected = true;
        TextHandler.firstLoad = false;
        Play("click 0");
        Assert.Equal(true, Param("Dame", "bottle"));
        Assert.Equal(true, Param("Dame", "Dead"));
        Play("wait 6.3");
        Assert.Equal("Credits", Scene);
        Assert.False(PlayerMovement.bottle || PlayerMovement.itemselected || PlayerMovement.room);
        Assert.True(TextHandler.firstLoad);
        Fresh("OutroScene");
        PlayerMovement.room = PlayerMovement.flower = true;
        Play("click 0");
        Assert.Equal(true, Param("Player", "Dancing"));
        Assert.Equal(true, Param("Dame", "dancing"));
    }

    [Fact]
    public void EscapeTogglesTheInGameMenuWhoseButtonsResumeOrLeave()
    {
        Fresh("Garden");
        Play("");
        Assert.Null(Find("InGameMenu"));
        Play("down Escape");
        Assert.NotNull(Find("InGameMenu"));
        Play("down Escape");
        Assert.Null(Find("InGameMenu"));
        Play("down Escape", "press Resume");
        Assert.Null(Find("InGameMenu"));
        Play("down Escape", "press Menu", "wait 1.1");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void ItemButtonsPutTheirItemIntoTheInventory()
    {
        // ItemDatabase keeps its items in a private static list that outlives Fresh, so the test
        // reaches it by reflection and empties it.
        var items = (List<Item>)typeof(ItemDatabase).GetField("items", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        items.Clear();
        Fresh("Garden");
        Play("press Flower");
        Fresh("Kitchen");
        Play("press Guitar");
        Assert.Equal(new[] { 1, 2 }, items.Select(i => i.id));
        Assert.Equal("Guitar", items[1].icon.name);
        Assert.Null(Find("Guitar"));
    }

    [Fact]
    public void DialogSetsTheBubbleSpritePlaceAndText()
    {
        // Only the engine is reset and no scene loads, so the bubble is the only object besides
        // those Dialog makes.
        Engine.Reset();
        var bubble = new GameObject("Bubble");
        bubble.AddComponent<SpriteRenderer>();
        new Dialog(bubble, "Hallo", 1, 2, 20);
        Assert.Equal("Sprechblase", bubble.GetComponent<SpriteRenderer>().sprite.name);
        var position = bubble.transform.position;
        Assert.Equal((1f, 2f, -1f), (position.x, position.y, position.z));
        var text = Find("Text2");
        Assert.Same(bubble.transform, text.transform.parent);
        Assert.Equal(("Hallo", 20), (text.GetComponent<Text>().text, text.GetComponent<Text>().fontSize));
    }
}
