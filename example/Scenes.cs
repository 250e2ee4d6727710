// The scenes, built in code: only the objects and components that the scripts look up by name or
// hold in their fields, with the inspector values they need. Art and sound are blank placeholders
// named after their field.
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes
{
    public static void Register()
    {
        SceneManager.scenes["MainMenu"] = MainMenu;
        SceneManager.scenes["Garage"] = Garage;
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
        Make("Race", menu).AddComponent<UITexture>().mainTexture = manager.playmain;
        Make("Setting", menu).AddComponent<UITexture>().mainTexture = manager.settingmain;
        Make("Exit", menu).AddComponent<UITexture>().mainTexture = manager.exitmain;
        Panel("Exit", root);
        manager.ad = Panel("Ad", root);
        manager.BG = Make("BG", manager.ad);
        manager.BG.AddComponent<UITexture>();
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
        select.nextbut = Make("Next", ui);
        select.nextbut.AddComponent<UITexture>().mainTexture = Tex("next");
        select.prevbut = Make("Prev", ui);
        select.prevbut.AddComponent<UITexture>().mainTexture = Tex("prev");
        select.locked = Label("Locked", ui, "");
        select.selected = Make("Select", ui);
        select.selected.AddComponent<UITexture>().mainTexture = Tex("select");
        select.selected.AddComponent<BoxCollider>();
    }
}
