// The scenes, built in code: only the objects and components that the scripts look up by name or
// hold in their fields, with the inspector values they need. Art and sound are blank placeholders
// named after their field.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        SceneManager.scenes["MainMenu"] = MainMenu;
        SceneManager.scenes["Garage"] = Garage;
        SceneManager.scenes["Highway1"] = Race;
        SceneManager.scenes["DragLevel2"] = Race;
        SceneManager.scenes["Story"] = Story;
        SceneManager.scenes["Inventory"] = Inventory;
    }

    static GameObject Make(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    static GameObject Label(string name, GameObject parent, string text)
    {
        GameObject go = Make(name, parent);
        go.AddComponent<UILabel>().text = text;
        return go;
    }

    static GameObject Panel(string name, GameObject parent)
    {
        GameObject go = Make(name, parent);
        go.AddComponent<TweenAlpha>();
        return go;
    }

    static GameObject Picture(string name, GameObject parent, Texture texture)
    {
        GameObject go = Make(name, parent);
        go.AddComponent<UITexture>().mainTexture = texture;
        return go;
    }

    static Texture Tex(string name) { return new Texture { name = name }; }

    static void MainMenu()
    {
        GameManager manager = Make("GameManager").AddComponent<GameManager>();
        manager.gameObject.AddComponent<AudioSource>();
        manager.gameObject.AddComponent<GoogleMobileAdsDemoScript>();
        manager.menumusic = new AudioClip { name = "menumusic" };
        manager.playclicked = Tex("playclicked");
        manager.settingclicked = Tex("settingclicked");
        manager.exitclicked = Tex("exitclicked");
        manager.playmain = Tex("playmain");
        manager.settingmain = Tex("settingmain");
        manager.exitmain = Tex("exitmain");
        manager.games = new Texture[9];
        for (int i = 0; i < 9; i++) manager.games[i] = Tex("games" + i);

        GameObject root = Make("UI Root");
        GameObject setting = Panel("Setting", root);
        Label("OnOff", setting, "On");
        Label("OnOff1", setting, "On");
        GameObject menu = Make("MainMenuPanel", root);
        Picture("Race", menu, manager.playmain);
        Picture("Setting", menu, manager.settingmain);
        Picture("Exit", menu, manager.exitmain);
        Panel("Exit", root);
        manager.ad = Panel("Ad", root);
        manager.BG = Picture("BG", manager.ad, null);
        Make("PopSound").AddComponent<popingsound>().gameObject.AddComponent<AudioSource>().enabled = false;
    }

    static void Garage()
    {
        lvlselection select = Make("LevelSelect").AddComponent<lvlselection>();
        GameObject ui = select.gameObject;
        select.totalwins = Label("Wins", ui, "");
        select.totalwins1 = Label("Wins1", ui, "");
        select.loading = Label("Loading", ui, "Loading...");
        select.loading.SetActive(false);
        select.lvl1 = Panel("Level1", ui);
        select.lvl1.GetComponent<TweenAlpha>().factor = 1;
        select.lvl2 = Panel("Level2", ui);
        select.nextbut = Picture("Next", ui, Tex("next"));
        select.prevbut = Picture("Prev", ui, Tex("prev"));
        select.locked = Label("Locked", ui, "");
        select.selected = Picture("Select", ui, Tex("select"));
        select.selected.AddComponent<BoxCollider>();
    }

    static void Race()
    {
        GamePlayManager game = Make("GamePlayManager").AddComponent<GamePlayManager>();
        game.timetoend = 90;
        game.red = new Sprite { name = "red" };
        game.blue = new Sprite { name = "blue" };
        game.yellow = new Sprite { name = "yellow" };
        game.green = new Sprite { name = "green" };
        game.t3 = Tex("t3");
        game.t2 = Tex("t2");
        game.t1 = Tex("t1");
        game.tgo = Tex("tgo");
        game.winpanel = Tex("winpanel");
        game.losepanel = Tex("losepanel");
        game.nextbutton = Tex("nextbutton");
        game.restartbutton = Tex("restartbutton");
        game.AImaterial = new Material { name = "AImaterial" };

        GameObject controls = Make("RCCCanvas");
        foreach (string control in new[] { "Gas", "Brake", "Right", "Left", "KMH", "RPM", "NOS" }) Picture(control, controls, Tex(control));
        Make("Image", controls).AddComponent<Image>();

        GameObject root = Make("UI Root");
        Label("Label", Make("Timeleft", root), "");
        Label("Label", root, "Wrong Way").SetActive(false);
        Picture("Text", Panel("321", root), game.t3);
        Label("Lable", Panel("Shiftlable", root), "");
        GameObject gameover = Panel("Gameover", root);
        Picture("BG", gameover, null);
        Picture("Restart", gameover, null);
        GameObject[] stats = new GameObject[6];
        string[] names = { "Topspeed", "Totaltime", "Besttime", "Totalwins", "Goodshift", "Perfectshift" };
        for (int i = 0; i < 6; i++)
        {
            stats[i] = Label(names[i], gameover, "");
            stats[i].AddComponent<TweenScale>();
            stats[i].transform.localScale = Vector3.zero;
        }
        // The stats scale in one after another once the result panel has faded in.
        gameover.GetComponent<TweenAlpha>().onFinished = stats[0].GetComponent<TweenScale>().PlayForward;
        game.topspeed = stats[0];
        game.totaltime = stats[1];
        game.besttime = stats[2];
        game.totalwins = stats[3];
        game.goodshift = stats[4];
        game.perfectshift = stats[5];
        Label("Label", Panel("PauseMenu", root), "On");

        GameObject carCamera = Make("RCC_Car Camera");
        carCamera.AddComponent<RCC_Camera>();
        carCamera.transform.eulerAngles = new Vector3(0, 10, 0);
        Make("Camera", Make("Pivot", carCamera)).AddComponent<Camera>().enabled = false;
        Make("Camera", Make("New Camera Path")).AddComponent<Camera>();

        GameObject player = Make("PlayerCar");
        player.tag = "Player";
        player.AddComponent<RCC_CarControllerV3>().totalGears = 4;
        player.AddComponent<BoxCollider>();
        Make("Mirrors", player);
        GameObject rival = Make("RivalCar");
        rival.AddComponent<RCC_CarControllerV3>();
        rival.AddComponent<RCC_AICarController>();
        rival.AddComponent<BoxCollider>();
        game.Playercars = new[] { player };
        game.AIcars = new[] { rival };
        GameObject finish = Make("Finish");
        finish.AddComponent<BoxCollider>();
        finish.AddComponent<RaceEnd>();
        game.target = Make("Target");
        game.target.transform.position = new Vector3(0, 0, 400);
        game.buildingright = Make("BuildingRight");
        game.buildingright.transform.position = new Vector3(20, 0, 400);
        game.buildingleft = Make("BuildingLeft");
        game.buildingleft.transform.position = new Vector3(-30, 0, 400);
    }

    static void Story()
    {
        ShowTexts texts = Make("ShowTexts").AddComponent<ShowTexts>();
        texts.myText1 = "Last night the city bank was robbed.";
        texts.myText2 = "Now the police are after you.";
        texts.audio1 = Make("Voice1", texts.gameObject).AddComponent<AudioSource>();
        texts.audio2 = Make("Voice2", texts.gameObject).AddComponent<AudioSource>();
        texts.story = Picture("Story", null, Tex("story"));
        texts.crimePart = Picture("CrimePart", texts.story, Tex("crimePart"));
        texts.policeCar = Picture("PoliceCar", texts.story, Tex("policeCar"));
        texts.storyCanvas = Make("StoryCanvas");
        texts.text1 = Make("Text", texts.storyCanvas).AddComponent<Text>();
        texts.skipButton = Picture("Skip", texts.storyCanvas, Tex("skip"));
        texts.PlayButton = Picture("Play", texts.storyCanvas, Tex("play"));
        texts.gamePlay = Picture("GamePlay", null, Tex("gamePlay"));
        texts.gamePlayCanvas = Picture("GamePlayCanvas", null, Tex("gamePlayCanvas"));
        foreach (GameObject hidden in new[] { texts.gamePlay, texts.gamePlayCanvas, texts.PlayButton, texts.policeCar }) hidden.SetActive(false);
    }

    /// <summary>A model prefab: an asset that is copied into the scene, not a scene object itself.</summary>
    static GameObject Model(string name)
    {
        GameObject model = Picture(name, null, Tex(name));
        Engine.objects.Remove(model);
        return model;
    }

    static void Inventory()
    {
        InvDatabase database = Make("Database").AddComponent<InvDatabase>();
        database.items.Add(new InvBaseItem { id = 1, name = "Sword", slot = InvBaseItem.Slot.Weapon, minItemLevel = 1, maxItemLevel = 10, attachment = Model("SwordModel") });
        database.items.Add(new InvBaseItem { id = 2, name = "Axe", slot = InvBaseItem.Slot.Weapon, minItemLevel = 5, maxItemLevel = 20, attachment = Model("AxeModel") });
        database.items.Add(new InvBaseItem { id = 3, name = "Shield", slot = InvBaseItem.Slot.Shield, minItemLevel = 1, maxItemLevel = 15, attachment = Model("ShieldModel") });
        database.items.Add(new InvBaseItem { id = 4, name = "Helmet", slot = InvBaseItem.Slot.Head, minItemLevel = 3, maxItemLevel = 8, attachment = Model("HelmetModel") });

        GameObject character = Make("Character");
        InvEquipment equipment = character.AddComponent<InvEquipment>();
        character.AddComponent<EquipItems>().itemIDs = new[] { 1, 3, 99 };
        GameObject hand = Make("Hand", character);
        hand.AddComponent<InvAttachmentPoint>().slot = InvBaseItem.Slot.Weapon;
        hand.transform.position = new Vector3(0.5f, 1, 0);
        Make("Button").AddComponent<EquipRandomItem>().equipment = equipment;

        GameObject root = Make("UI Root");
        UIEquipmentSlot weapon = Make("WeaponSlot", root).AddComponent<UIEquipmentSlot>();
        weapon.equipment = equipment;
        weapon.slot = InvBaseItem.Slot.Weapon;
        weapon.label = Label("Label", weapon.gameObject, "").GetComponent<UILabel>();
        UIStorageSlot stored = Make("StorageSlot", root).AddComponent<UIStorageSlot>();
        stored.storage = Make("Storage", root).AddComponent<UIItemStorage>();
        stored.storage.items[0] = new InvGameItem(2, database.items[1]);
        stored.label = Label("Label", stored.gameObject, "").GetComponent<UILabel>();
    }
}
