// The game's three scenes and their prefabs, built in code as the editor's scenes hold them: every
// object and inspector field that the scripts use. Canvas objects are laid out in screen pixels
// from the centre; art and sounds are blank placeholders that carry only a name.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Builds the level list. It makes a Controller holder with its purchaser, ads and audio, then
    /// a canvas of level buttons, unlock buttons and shop and rate buttons.
    /// </summary>
    public static void Level()
    {
        // Purchaser, Ads and AudioSource go on the Controller's own object, so they persist with
        // it when Controller.Awake keeps it across loads.
        GameObject holder = Make("Controller", null);
        Controller controller = holder.AddComponent<Controller>();
        controller.purchaser = holder.AddComponent<Purchaser>();
        controller.purchaser.ads = holder.AddComponent<Ads>();
        controller.audioSource = holder.AddComponent<AudioSource>();
        controller.soundButton = new AudioClip { name = "button" };
        controller.soundWin = new AudioClip { name = "win" };
        controller.soundPrizeReceive = new AudioClip { name = "prize" };
        controller.colorDark = new Color(0.3f, 0.3f, 0.3f, 1);
        // These are templates, not live objects: Controller.OpenShop and OpenRate instantiate them
        // on demand.
        controller.shopPrefab = ShopPrefab();
        controller.ratePrefab = RatePrefab();
        // A second copy destroys itself when it awakes: the buttons call the one that is kept.
        Controller kept = Controller.main ? Controller.main : controller;

        GameObject canvas = Canvas("Canvas");
        Label(canvas, "Title", 0, 560, "Levels");
        GameObject list = Make("Levels", canvas);
        list.AddComponent<SlideEffect>();
        // Buttons sit at y = 300 - 150i, which gives 150, 0, -150 and -300 for levels 1 to 4. This
        // puts BuyLV3 and BuyLV4 at x 250 beside levels 3 and 4.
        for (int i = 1; i <= 4; i++)
        {
            // The button is made with a null target because the Level component it calls does not
            // exist until the next line.
            GameObject button = Tappable(list, "Level", 0, 300 - 150 * i, null, "OnClick");
            Level level = button.AddComponent<Level>();
            level.level = i;
            button.GetComponent<Button>().target = level;
            Label(button, "Text", 0, 0, "Level " + i);
        }
        // These use the kept controller's purchaser, not the one added above, which on every load
        // after the first goes away with its destroyed object.
        Tappable(list, "BuyLV3", 250, -150, kept.purchaser, "BuyLV3");
        Tappable(list, "BuyLV4", 250, -300, kept.purchaser, "BuyLV4");
        Tappable(canvas, "Shop", -200, -550, kept, "OpenShop");
        Tappable(canvas, "Rate", 200, -550, kept, "OpenRate");
    }

    /// <summary>
    /// Builds the stage picker: the StageController with its header labels and the open and locked
    /// stage templates it uses.
    /// </summary>
    public static void Stage()
    {
        GameObject canvas = Canvas("Canvas");
        StageController stages = Make("Stages", canvas).AddComponent<StageController>();
        stages.nameLV = Label(canvas, "NameLV", 0, 560, "");
        stages.numberStage = Label(canvas, "NumberStage", 220, 560, "");
        Tappable(canvas, "Back", -280, 560, stages, "Escape");
        stages.spriteCurrentStage = Art("current stage");
        // Open stages get a Button and a zoom effect. Locked ones get only an image, so a locked
        // stage has nothing to click.
        stages.stagePrefab = StagePrefab("Stage", "stage", true);
        stages.lockStagePrefab = StagePrefab("StageLocked", "locked stage", false);
    }

    /// <summary>
    /// Builds the puzzle screen: the GameController with its piece templates, the hint, undo, reset
    /// and back buttons, and two hidden popups.
    /// </summary>
    public static void GamePlay()
    {
        Make("Main Camera", null).AddComponent<Camera>();
        GameObject canvas = Canvas("Canvas");
        GameController game = Make("GameController", null).AddComponent<GameController>();
        game.canvasMain = canvas;
        game.bulbOn = Art("bulb on");
        game.bulbOff = Art("bulb off");
        // Battery and bulb templates are scaled 4 and tagged Battery and BulbOff, the tags
        // LightenUpObject reads to tell them apart. Wires and lights keep scale 1.
        game.batteryPrefab = Piece("Battery", "Battery", Art("battery"), 4);
        game.batteryPrefab.AddComponent<LightenUpObject>();
        game.lightBulbPrefab = Piece("Bulb", "BulbOff", game.bulbOff, 4);
        game.lightBulbPrefab.AddComponent<LightenUpObject>();
        // This child Text is the one LightenUpObject.OnStart finds to show the bulb's wire count.
        Label(game.lightBulbPrefab, "Number", 0, 0, "");
        game.linePrefab = Piece("Line", "Untagged", Art("line"), 1);
        game.linePrefab.AddComponent<DrawLine>();
        game.lineConnectedPrefab = Piece("Wire", "Untagged", Art("wire"), 1);
        game.doubleLineConnectedPrefab = Piece("DoubleWire", "Untagged", Art("double wire"), 1);
        game.pointLightPrefab = Piece("PointLight", "Untagged", Art("point light"), 1);

        game.txtNumber = Label(canvas, "StageNumber", 0, 560, "");
        // The hint count is a child of the Hint button, offset (40, 40) from its centre.
        game.numberHint = Label(Tappable(canvas, "Hint", -240, -520, game, "Hint"), "NumberHint", 40, 40, "");
        Tappable(canvas, "Undo", -80, -520, game, "Undo");
        Tappable(canvas, "Reset", 80, -520, game, "Reset");
        Tappable(canvas, "Back", -280, 560, game, "Escape");

        GameObject content;
        // Each Popup call hands out a new Content object, so the labels and buttons that follow go
        // into that popup.
        game.popupWin = Popup<PopupWin>(canvas, "PopupWin", out content).gameObject;
        game.txtInforStage = Label(content, "InforStage", 0, 100, "");
        Tappable(content, "Next", 0, -100, game, "OnNextButton");
        PopupInvite invite = Popup<PopupInvite>(canvas, "PopupInvite", out content);
        game.popupInvite = invite.gameObject;
        Label(content, "Text", 0, 100, "No hints left");
        Tappable(content, "Shop", 0, -100, invite, "ButtonShop");
        // Both popups are hidden only after their contents are built, so they start the scene
        // inactive.
        game.popupWin.SetActive(false);
        game.popupInvite.SetActive(false);
    }

    /// <summary>
    /// Builds the shop template, whose buttons call Shop methods and are stacked every 150 px from
    /// y 250 down to -500.
    /// </summary>
    static GameObject ShopPrefab()
    {
        // The object Engine.Asset returns is the template OpenShop instantiates, and the Shop
        // component sits on this canvas itself.
        GameObject canvas = Engine.Asset(Canvas("Shop"));
        Shop shop = canvas.AddComponent<Shop>();
        Tappable(canvas, "Back", -280, 560, shop, "OnBackButton");
        shop.txtNumberHint = Label(canvas, "NumberHint", 0, 400, "");
        // The Free Hint text is a child of its button and is kept in txtInfoFree.
        shop.txtInfoFree = Label(Tappable(canvas, "FreeHint", 0, 250, shop, "FreeHint"), "Text", 0, 0, "Free Hint");
        Tappable(canvas, "RemoveAds", 0, 100, shop, "RemoveAdsButton");
        Tappable(canvas, "Buy12", 0, -50, shop, "Buy12Hint");
        Tappable(canvas, "Buy30", 0, -200, shop, "Buy30Hint");
        Tappable(canvas, "Buy50", 0, -350, shop, "Buy50Hint");
        Tappable(canvas, "Buy200", 0, -500, shop, "Buy200Hint");
        return canvas;
    }

    static GameObject RatePrefab()
    {
        GameObject content;
        // With a null parent, Popup builds its own canvas, so the rate popup stands alone. Rate is
        // added to the same holder as PopupRate.
        Rate rate = Engine.Asset(Popup<PopupRate>(null, "PopupRate", out content).gameObject).AddComponent<Rate>();
        // Stars sit from x -240 to 240, 120 apart, and each field keeps the Image that Tappable
        // put on the star.
        rate.star1 = Tappable(content, "Star1", -240, 0, rate, "Star1").GetComponent<Image>();
        rate.star2 = Tappable(content, "Star2", -120, 0, rate, "Star2").GetComponent<Image>();
        rate.star3 = Tappable(content, "Star3", 0, 0, rate, "Star3").GetComponent<Image>();
        rate.star4 = Tappable(content, "Star4", 120, 0, rate, "Star4").GetComponent<Image>();
        rate.star5 = Tappable(content, "Star5", 240, 0, rate, "Star5").GetComponent<Image>();
        rate.starTxt = Label(content, "StarText", 0, 120, "");
        rate.RateBtn = Tappable(content, "RateButton", 0, -150, rate, "RateButton").GetComponent<Button>();
        return rate.gameObject;
    }

    static GameObject StagePrefab(string name, string sprite, bool isOpen)
    {
        GameObject stage = Engine.Asset(Make(name, null));
        // The template starts inactive. Its child Text is left empty.
        stage.SetActive(false);
        stage.AddComponent<Image>().sprite = Art(sprite);
        Stage script = stage.AddComponent<Stage>();
        if (isOpen)
        {
            Button button = stage.AddComponent<Button>();
            button.target = script;
            button.method = "OnClick";
            stage.AddComponent<ZoomEffect>();
        }
        Label(stage, "Text", 0, 0, "");
        return stage;
    }

    /// <summary>
    /// Makes a holder with a Background RawImage and an empty Content child, hands Content back
    /// through out and returns the component. With no parent, the holder is its own centred canvas.
    /// </summary>
    static T Popup<T>(GameObject parent, string name, out GameObject content) where T : Popup, new()
    {
        GameObject holder = parent ? Make(name, parent) : Canvas(name);
        T popup = holder.AddComponent<T>();
        popup.rImage = Make("Background", holder).AddComponent<RawImage>();
        popup.content = content = Make("Content", holder);
        return popup;
    }

    /// <summary>
    /// Makes a piece template with a tag, a SpriteRenderer and an even x/y scale, with z kept at 1.
    /// </summary>
    static GameObject Piece(string name, string tag, Sprite sprite, float scale)
    {
        GameObject piece = Engine.Asset(Make(name, null));
        piece.tag = tag;
        piece.AddComponent<SpriteRenderer>().sprite = sprite;
        piece.transform.localScale = new Vector3(scale, scale, 1);
        return piece;
    }

    /// <summary>
    /// Each tappable object carries an Image named after it, a Button naming the method to call on
    /// target, and a ZoomEffect. Game.Do's click command finds the object by that method name.
    /// </summary>
    static GameObject Tappable(GameObject parent, string name, float x, float y, Object target, string method)
    {
        GameObject holder = Make(name, parent, x, y);
        holder.AddComponent<Image>().sprite = Art(name);
        Button button = holder.AddComponent<Button>();
        button.target = target;
        button.method = method;
        holder.AddComponent<ZoomEffect>();
        return holder;
    }

    static Text Label(GameObject parent, string name, float x, float y, string text)
    {
        Text label = Make(name, parent, x, y).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Canvas(string name)
    {
        // A canvas is a root object at the screen centre, so children placed with Make are offset
        // in pixels from that centre.
        GameObject canvas = Make(name, null, Screen.width / 2f, Screen.height / 2f);
        canvas.AddComponent<Canvas>();
        return canvas;
    }

    static GameObject Make(string name, GameObject parent, float x = 0, float y = 0)
    {
        var made = new GameObject(name);
        // Parenting comes before the position is set, so x and y are taken relative to the parent.
        if (parent)
            made.transform.SetParent(parent.transform);
        made.transform.localPosition = new Vector2(x, y);
        return made;
    }

    static Sprite Art(string name)
    {
        // This placeholder Sprite carries only a name, and Game.Show prints that name.
        return new Sprite { name = name };
    }
}
