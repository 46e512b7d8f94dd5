/*
 * Builds each scene's objects by hand as it loads. Build first makes a level loader, active only
 * in OutroScene, then picks a builder by scene name; any name it does not know goes to the
 * walkable room builder. Helpers create a named object at an x position, add one component, or add
 * a button child whose click calls a script method. The fields the scripts read are set here
 * before any of them run, since their Awake and Start come in the next frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/**
 * Builds each scene's objects in code, with the scripts added and their fields set as the editor would
 */
public static class Scenes
{
    public static void Build(string scene)
    {
        // An inactive loader gets no Awake, Start or Update until something sets it active.
        GameObject loader = Loader(scene == "OutroScene");
        if (scene == "Menu") Menu(loader);
        else if (scene == "Introduction") Introduction(loader);
        else if (scene == "FinalScene" || scene == "OutroScene") Ending(scene, loader);
        else if (scene == "Credits") Credits(loader);
        else Room(scene, loader);
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0)
    {
        var obj = new GameObject(name);
        obj.transform.position = new Vector3(x, 0, 0);
        if (parent != null) obj.transform.SetParent(parent.transform);
        return obj;
    }

    static T Add<T>(string name, GameObject parent = null, float x = 0) where T : Component, new()
    {
        return Obj(name, parent, x).AddComponent<T>();
    }

    /// <summary>
    /// The button is a child named after itself, so Host's press finds it only while the parent is
    /// active.
    /// </summary>
    static void Wire(string name, GameObject parent, Action onClick)
    {
        Add<Button>(name, parent).onClick.AddListener(onClick);
    }

    static GameObject Loader(bool active)
    {
        var loader = Obj("LevelLoader");
        // The loader's transition animator sits on the loader object itself.
        loader.AddComponent<LevelLoader>().transition = loader.AddComponent<Animator>();
        loader.SetActive(active);
        return loader;
    }

    static ButtonScript Canvas(GameObject loader, string name = "Canvas")
    {
        var buttons = Add<ButtonScript>(name);
        buttons.levelLoader = loader;
        // canvas is the object that holds the buttons themselves.
        buttons.canvas = buttons.gameObject;
        return buttons;
    }

    static void Menu(GameObject loader)
    {
        var music = Obj("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicManager>();
        var menu = Canvas(loader);
        Wire("Start", menu.gameObject, menu.startGame);
        Wire("Credits", menu.gameObject, menu.setCreditsScene);
        Wire("Quit", menu.gameObject, menu.stopGame);
    }

    static void Introduction(GameObject loader)
    {
        var intro = Add<Intro>("Intro");
        intro.levelLoader = loader;
        intro.txt = Add<Text>("Text");
        intro.player = Add<SpriteRenderer>("Player");
        intro.dame = Add<SpriteRenderer>("Dame");
        var buttons = Canvas(loader);
        Wire("Continue", buttons.gameObject, intro.continueText);
        Wire("Skip", buttons.gameObject, buttons.continueToGame);
    }

    static void Credits(GameObject loader)
    {
        var credits = Canvas(loader);
        Wire("Back", credits.gameObject, credits.setMenuScene);
    }

    static GameObject Player(GameObject loader)
    {
        var player = Obj("Player");
        var movement = player.AddComponent<PlayerMovement>();
        movement.animator = player.AddComponent<Animator>();
        movement.LevelLoader = loader;
        return player;
    }

    static void Room(string scene, GameObject loader)
    {
        var player = Player(loader);
        // Borders sit at x = -4 and 4, and every box is 1 wide. The player touches a border once
        // |x - 4| < 1; at x = 3.1, for example, 0.9 × 2 < 2.
        player.AddComponent<Collider2D>();
        var change = player.AddComponent<ChangeScene>();
        change.levelLoader = loader;
        change.player = player;
        Add<Collider2D>("LeftBorder", null, -4).gameObject.tag = "LeftBorder";
        Add<Collider2D>("RightBorder", null, 4).gameObject.tag = "RightBorder";
        var menu = Canvas(loader, "InGameMenu");
        Wire("Resume", menu.gameObject, menu.disable);
        Wire("Menu", menu.gameObject, menu.backToMenu);
        Wire("Quit", menu.gameObject, menu.stopGame);
        // EscapeMenu lives on its own object, so it still gets Update while the menu it shows and
        // hides is inactive.
        Add<EscapeMenu>("EscapeMenu").canvas = menu.gameObject;
        var txt = Add<Text>("Text");
        if (scene == "BallRoom") BallRoom(player, txt);
        if (scene == "Garden") Garden(player, txt);
        if (scene == "Kitchen") Kitchen(player, txt);
    }

    static void BallRoom(GameObject player, Text txt)
    {
        Add<NPCMovement>("Dame", null, 2).gm = player;
        var handler = Add<TextHandler>("TextHandler");
        handler.txt = txt;
        // The answer buttons are children of Speech, so they can be pressed only while Speech is
        // active.
        handler.speech = Obj("Speech", null, 2);
        Wire("Positive", handler.speech, handler.positiveResult);
        Wire("Neutral", handler.speech, handler.neutralResult);
        Wire("Negative", handler.speech, handler.negativeResult);
    }

    /// <summary>
    /// Places the NPC at x = 2 and gives its NPCMovement the player.
    /// </summary>
    static T Npc<T>(string name, GameObject player) where T : Component, new()
    {
        var npc = Add<T>(name, null, 2);
        npc.gameObject.AddComponent<NPCMovement>().gm = player;
        return npc;
    }

    static PlayerInteraction Pickup(string name)
    {
        var pickup = Add<PlayerInteraction>(name, null, -2);
        // The pickup's own object is its button, so press with the item's name clicks it.
        pickup.item = pickup.gameObject.AddComponent<Button>();
        // The sprite only carries the item's name.
        pickup.gameObject.AddComponent<Image>().sprite = new Sprite { name = name };
        return pickup;
    }

    static void Garden(GameObject player, Text txt)
    {
        var gardener = Npc<Gardener>("Gardener", player);
        gardener.txt = txt;
        gardener.player = player;
        var flower = Pickup("Flower");
        flower.item.onClick.AddListener(flower.flowerInteraction);
    }

    static void Kitchen(GameObject player, Text txt)
    {
        var cook = Npc<Cook>("Cook", player);
        cook.txt = txt;
        cook.player = player;
        var guitar = Pickup("Guitar");
        guitar.item.onClick.AddListener(guitar.guitarInteraction);
    }

    static void Ending(string scene, GameObject loader)
    {
        var player = Player(loader);
        var dame = Obj("Dame", null, 2);
        dame.AddComponent<Animator>();
        var ending = dame.AddComponent<Dame>();
        ending.player = player;
        // FinalScene hands the Dame a Text object. OutroScene instead adds an Outro, which reaches
        // the loader (active in this scene) through its LevelLoader component.
        if (scene == "FinalScene") ending.txt = Add<Text>("Text").gameObject;
        else
        {
            var outro = Add<Outro>("Outro");
            outro.levelLoader = loader.GetComponent<LevelLoader>();
            outro.player = player;
        }
    }
}
