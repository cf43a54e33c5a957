using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// What the scene files and the Inspector would give: each scene's objects, names, tags, wired
/// fields and the handlers each button calls.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        SceneManager.Register("Screen_Init", Init);
        SceneManager.Register("Screen_Title", Title);
        SceneManager.Register("Screen_Recipe", Recipe);
        SceneManager.Register("Screen_Load", Load);
        SceneManager.Register("Screen_Setting", Setting);
        SceneManager.Register("Screen_Game", Game);
        SceneManager.Register("Screen_Report", Report);
    }

    static GameObject Go(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(this GameObject go) where T : Component, new() => go.AddComponent<T>();

    static Text Text(GameObject parent, string name, string text = "")
    {
        var t = Go(name, parent).Add<Text>();
        t.text = text;
        return t;
    }

    static InputField Input(GameObject parent, string name) => Go(name, parent).Add<InputField>();

    static Button Button(GameObject parent, string name, params UnityAction[] calls) => Button(Go(name, parent), calls);

    static Button Button(GameObject go, UnityAction[] calls)
    {
        var button = go.Add<Button>();
        foreach (UnityAction call in calls) button.onClick.AddListener(call);
        return button;
    }

    static Button SceneButton(GameObject parent, string name, string scene, params UnityAction[] before)
    {
        var go = Go(name, parent);
        var change = go.Add<ChangeScene>();
        change.Scene = scene;
        return Button(go, before.Append(change.Change).ToArray());
    }

    /// <summary>A unit template: a BagUnit whose child 0 is its Text, and a Button.</summary>
    static BagUnit Unit(GameObject templates, string name, string tag, Func<BagUnit, UnityAction[]> calls)
    {
        var go = Go(name, templates, tag: tag);
        var unit = go.Add<BagUnit>();
        unit.TxUnit = Text(go, "Text");
        Button(go, calls(unit));
        return unit;
    }

    static void Init()
    {
        Go("IntiScreen").Add<IntiScreen>();
        var music = Go("Music", tag: "Sound");
        music.Add<AudioSource>();
        music.Add<TitleSound>();
    }

    static void Title()
    {
        var c = Go("Canvas");
        Text(c, "Title", "珍奶店員訓練").gameObject.Add<TextGradient>();
        var sound = Go("SoundControl", c).Add<SoundControl>();
        sound.newVolume = Go("Volume", c).Add<Slider>();
        sound.newVolume.value = 1;
        sound.newVolume.onValueChanged.AddListener(v => sound.VolumeChanged());
        var mute = Go("Mute", c);
        sound.muteImage = mute.Add<Image>();
        sound.muteImage.sprite = Resources.Load<Sprite>("unmute");
        Button(mute, new UnityAction[] { sound.MuteClick });
        var set = c.Add<SetRecipeNum>();
        SceneButton(c, "Recipe1", "Screen_Recipe", set.setRecipeNum1);
        SceneButton(c, "Recipe2", "Screen_Recipe", set.setRecipeNum2);
        SceneButton(c, "Recipe3", "Screen_Recipe", set.setRecipeNum3);
        SceneButton(c, "Load", "Screen_Load");
        SceneButton(c, "Setting", "Screen_Setting");
        SceneButton(c, "Start", "Screen_Game");
        SceneButton(c, "Report", "Screen_Report");
        Button(c, "Quit", c.Add<QuitGame>().GameQuit);
    }

    static void Recipe()
    {
        var c = Go("Canvas");
        var factory = Go("MainFactory", c).Add<MainFactory>();
        var panels = Go("ActiveManager", c).Add<ActiveManager>();
        var saveOrInt = Go("SaveOrInt", c).Add<SaveOrInt>();
        saveOrInt.SaveOrIntText = Text(c, "Message");
        var templates = Go("Templates", c, active: false);
        var removable = Unit(templates, "Unit", "remove", u => new UnityAction[] { u.OnMouseDown });

        GameObject Panel(string name, UnityAction open, UnityAction close, UnityAction add, Action<InputField> field)
        {
            Button(c, name, open);
            var panel = Go(name + "Form", c, active: false);
            var list = panel.Add<RecipeManager>();
            list.CloneUnit = removable;
            list.BagNode = Go("Node", panel).transform;
            list.removeTip = Text(panel, "RemoveTip");
            field(Input(panel, "name" + name));
            Button(panel, "Add", add, list.add);
            Button(panel, "Delete", list.delete);
            Button(panel, "Close", close);
            return panel;
        }
        panels.iceForm = Panel("Ice", panels.ActiveIceForm, panels.CloseIceForm, factory.AddIce, f => factory.nameIce = f);
        panels.sugarForm = Panel("Sugar", panels.ActiveSugarForm, panels.CloseSugarForm, factory.AddSugar, f => factory.nameSugar = f);
        panels.cupForm = Panel("Cup", panels.ActiveCupForm, panels.CloseCupForm, factory.AddCup, f => factory.nameCup = f);
        panels.teaForm = Panel("Tea", panels.ActiveTeaForm, panels.CloseTeaForm, factory.AddTea, f => factory.nameTea = f);
        panels.refrForm = Panel("Refr", panels.ActiveRefrForm, panels.CloseRefrForm, factory.AddRefr, f => factory.nameRefr = f);
        panels.materialForm = Panel("Material", panels.ActiveMaterialForm, panels.CloseMaterialForm, factory.AddMaterial, f => factory.nameMaterial = f);

        Button(c, "Drink", panels.ActiveDrinkForm);
        var form = panels.drinkForm = Go("DrinkForm", c, active: false);
        var drinks = form.Add<Adddrink>();
        drinks.drinkForm = form;
        drinks.CloneUnit = Unit(templates, "Pick", "Untagged", u => new UnityAction[] { u.Choosed });
        drinks.DrinkUnit = removable;
        // Each picker's Text lies three levels above its units: Text > Viewport > Node > unit.
        Transform Picker(string name, Action<Text> field)
        {
            var text = Text(form, name, "目前的東西");
            field(text);
            return Go(name + "Node", Go("Viewport", text.gameObject)).transform;
        }
        drinks.teaBagNode = Picker("newTea", t => factory.newTea = t);
        drinks.refrBagNode = Picker("newRefr", t => factory.newRefr = t);
        drinks.materialBagNode = Picker("newMaterial", t => factory.newMaterial = t);
        drinks.cupBagNode = Picker("newCup", t => factory.newCup = t);
        drinks.drinkBagNode = Go("DrinkNode", form).transform;
        drinks.removeTip = Text(form, "RemoveTip");
        factory.nameDrink = Input(form, "nameDrink");
        ToggleGroup Group(string name, params string[] toggles)
        {
            var group = Go(name, form).Add<ToggleGroup>();
            foreach (string toggle in toggles) Go(toggle, group.gameObject).Add<Toggle>().group = group;
            return group;
        }
        factory.iceGroup = Group("iceGroup", "冰飲", "熱飲", "冷熱皆可");
        factory.sugarGroup = Group("sugarGroup", "蔗糖", "黑糖", "蜂蜜");
        Button(form, "Add", factory.AddDrink, drinks.add);
        Button(form, "Delete", drinks.delete);
        Button(form, "Close", panels.CloseDrinkForm);

        Button(c, "Save1", factory.saveRecipe1, saveOrInt.SaveText);
        Button(c, "Save2", factory.saveRecipe2, saveOrInt.SaveText);
        Button(c, "Save3", factory.saveRecipe3, saveOrInt.SaveText);
        Button(c, "Reset", factory.ReAll, saveOrInt.IntText);
        SceneButton(c, "Back", "Screen_Title");
    }

    static void Load()
    {
        var c = Go("Canvas");
        var factory = Go("MainFactory", c).Add<MainFactory>();
        var error = Go("NoLoadError", c).Add<NoLoadError>();
        error.NoLoadText = Text(c, "NoLoadText");
        var loaded = Go("IsLoadedScreen", c).Add<IsLoadedScreen>();
        loaded.LoadSuccessful = Text(c, "LoadSuccessful");
        Button(c, "Load1", factory.Load1, error.IsLoadRecipe, loaded.buttonClick);
        Button(c, "Load2", factory.Load2, error.IsLoadRecipe, loaded.buttonClick);
        Button(c, "Load3", factory.Load3, error.IsLoadRecipe, loaded.buttonClick);
        SceneButton(c, "Back", "Screen_Title");
    }

    static void Setting()
    {
        var c = Go("Canvas");
        var time = Go("TimeSet", c).Add<TimeSet>();
        time.show_Min = Text(c, "show_Min");
        time.show_Sec = Text(c, "show_Sec");
        time.Input_Min = Input(c, "Input_Min");
        time.Input_Sec = Input(c, "Input_Sec");
        Button(c, "SetTime", time.getMinAndSec);
        var player = Go("PlayerName", c).Add<PlayerName>();
        player.InputName = Input(c, "InputName");
        Button(c, "SetName", player.SetName);
        SceneButton(c, "Back", "Screen_Title");
    }

    /// <summary>Made in this order so each Start finds what it reads.</summary>
    static void Game()
    {
        var c = Go("Canvas");
        Go("GameLoad").Add<GameLoad>();
        var timer = Go("TimeUp").Add<TimeUp>();
        timer.m_timer = Text(c, "Timer");
        timer.clock = timer.gameObject.Add<AudioSource>();
        timer.m_gameOver = Go("GameOver", c, active: false);
        SceneButton(timer.m_gameOver, "Report", "Screen_Report");
        SceneButton(timer.m_gameOver, "Title", "Screen_Title");
        Go("GameReporter").Add<GameReporter>();
        var order = Go("RandomDrink");
        order.Add<AudioSource>();
        var random = order.Add<RandomDrink>();
        random.drinkCorrect = new AudioClip { name = "correct" };
        random.drinkError = new AudioClip { name = "error" };
        random.randomDrink = Text(c, "Order");
        var made = Go("nowDrink").Add<nowDrink>();
        made.currentDrink = Text(c, "NowDrink");
        var score = Go("Score").Add<Score>();
        score.correctScroe = Text(c, "Correct");
        score.mistakeScore = Text(c, "Mistake");
        var pause = Go("GamePause").Add<GamePause>();
        pause.PauseButton = Button(c, "Pause", pause.PauseGame);
        pause.PauseWindow = Go("PauseWindow", c, active: false);
        Button(pause.PauseWindow, "Resume", pause.StartGame);

        var player = Go("Player");
        var control = player.Add<PlayerControll>();
        control.player = player.Add<Collider2D>();
        player.Add<Animator>();
        player.Add<SpriteRenderer>();
        player.Add<PlayerMove>().moveSpeed = 0.1f;
        var tips = player.Add<TextTips>();
        tips.EnterDialog = Go("Dialog", c, active: false);
        tips.Screen_Text = Text(tips.EnterDialog, "Tip");
        control.ui = c;
        control.tooMuchMaterial = Go("TooMuchMaterial", c, active: false);

        var templates = Go("Templates", c, active: false);
        var item = Unit(templates, "Unit", "Untagged", u => new UnityAction[] { made.WriteNow });
        GameObject Panel(string station, params UnityAction[] close)
        {
            var panel = Go(station + "Panel", c, active: false);
            Button(panel, "Close", close.Prepend(control.reCannotMove).ToArray());
            return panel;
        }
        GameObject Items(string station)
        {
            var panel = Panel(station);
            var bag = panel.Add<BagManager>();
            bag.CloneUnit = item;
            bag.BagNode = Go("Node", panel).transform;
            return panel;
        }
        string[] teas = { "青茶", "綠茶", "紅茶", "烏龍茶" };
        GameObject Tea(string tea)
        {
            var panel = Panel(tea);
            var change = panel.Add<changeName>();
            change.changeNow = Go("Dropdown", panel).Add<Dropdown>();
            change.changeNow.options = teas.Select(t => new Dropdown.OptionData { text = t }).ToList();
            change.changeNow.value = Array.IndexOf(teas, tea);
            change.noNow = Text(panel, "Label", tea);
            change.changedNow = Button(panel, tea, made.Tea);
            return panel;
        }
        control.chingTea = Tea("青茶");
        control.trash = Panel("垃圾桶");
        control.greenTea = Tea("綠茶");
        control.redTea = Tea("紅茶");
        control.wooTea = Tea("烏龍茶");
        control.RO = Items("RO水");
        control.hotMachine = Items("蒸汽機");
        control.ice = Items("冰塊");
        control.material = Items("加料桌");
        control.sugar = Items("糖");
        control.cup = Items("杯子");
        control.coldMachine = Items("冰箱");
        var cashier = random.cachier = control.cashier = Panel("收銀", random.reCheckText);
        control.cashierText = Text(cashier, "CashierText", "是否繳交飲料?");
        random.tipCheck = Text(cashier, "TipCheck", "飲料完成?");
        Button(cashier, "Submit", random.checkDrink);

        for (int i = 0; i < Stations.Length; i++)
        {
            var station = Go(Stations[i], tag: "Machine");
            station.transform.position = new Vector3(StationSpacing * (i + 1), 0);
            station.Add<Collider2D>();
        }
    }

    /// <summary>The stations PlayerControll names, in a row this far apart, the first one step right of the player.</summary>
    public static readonly string[] Stations = { "青茶", "垃圾桶", "綠茶", "紅茶", "烏龍茶", "RO水", "蒸汽機", "冰塊", "加料桌", "糖", "杯子", "冰箱", "收銀" };
    public const float StationSpacing = 2;

    static void Report()
    {
        var c = Go("Canvas");
        var history = Go("HistoryManager", c).Add<HistoryManager>();
        var drinks = Go("HistoryDrinkManager", c).Add<HistoryDrinkManager>();
        var templates = Go("Templates", c, active: false);
        history.PlayerUnit = Unit(templates, "Row", "Untagged", u => new UnityAction[]
            { u.gameObject.Add<GetNum>().getNum, u.GetString, history.ActiveForm, drinks.print });
        history.PlayerBagNode = Go("Rows", c).transform;
        var form = history.ContentForm = Go("ContentForm", c, active: false);
        drinks.DrinkUnit = Unit(templates, "Drink", "Untagged", u => new UnityAction[0]);
        drinks.obj = Go("Drinks", form);
        drinks.DrinkBagNode = drinks.obj.transform;
        Button(form, "Close", drinks.delete, history.CloseForm);
        SceneButton(form, "Practice", "Screen_Game", drinks.LoadPracticeRecipe);
        Button(c, "DeleteAll", history.DeletePlayerFile);
        SceneButton(c, "Back", "Screen_Title");
    }
}
