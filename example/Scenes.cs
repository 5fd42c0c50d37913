// The scenes that the scripts load, built in code with the objects, children, tags, prefabs and
// field values that their scripts read, as a Unity scene and its prefabs would hold them. Sprites
// are named blank placeholders; animation events are bound as the clips would send them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds every scene in code and wires fields by direct assignment. Register gives each builder to
/// SceneManager under an index and a name. The index is what SceneManager.LoadScene and
/// Application.LoadLevel(int) take, and the name is what LoadLevelAsync(string) resolves through
/// IndexOf, so renaming a scene here changes which string loads it.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Commands.Start calls this before it loads scene 0, so Loading is the first scene shown and
	/// must stay at index 0.
	/// </summary>
	public static void Register()
	{
		SceneManager.AddScene(0, "Loading", Loading);
		SceneManager.AddScene(1, "Samples", Samples);
		SceneManager.AddScene(2, "Garden", Garden);
		SceneManager.AddScene(3, "DogHouse", DogHouse);
		SceneManager.AddScene(4, "Shop", Shop);
	}

	/// <summary>
	/// The position is set after parenting, so x and y are relative to the parent, or world
	/// coordinates for a root; z is always 0. The tag is set before SetActive, and components are
	/// added by the caller after this returns.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true, string tag = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		if (tag != null) go.tag = tag;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Sets the world position, not the local one, then hands the object to Host.Prefab; it returns
	/// the same object so builders can nest the call, as in Prefab(Make(...)).
	/// </summary>
	static GameObject Prefab(GameObject go, float x = 0, float y = 0)
	{
		go.transform.position = new Vector3(x, y, 0);
		Host.Prefab(go);
		return go;
	}

	/// <summary>
	/// The default text "" matches Text's own default, so a label built without text shows the same
	/// as a bare Text.
	/// </summary>
	static Text Label(string name, GameObject parent, string text = "", bool active = true)
	{
		Text label = Make(name, parent, active: active).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static Image Picture(string name, GameObject parent)
	{
		return Make(name, parent).AddComponent<Image>();
	}

	static SpriteRenderer Renderer(string name, GameObject parent)
	{
		return Make(name, parent).AddComponent<SpriteRenderer>();
	}

	/// <summary>An animator with its default state and events written "State@seconds:Method".</summary>
	static Animator Anim(GameObject go, string defaultState = null, params string[] events)
	{
		Animator animator = go.AddComponent<Animator>();
		animator.defaultState = defaultState;
		foreach (string e in events)
		{
			string[] parts = e.Split('@', ':');
			animator.Bind(parts[0], float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture), parts[2]);
		}
		return animator;
	}

	static Sprite[] Sprites(params string[] names)
	{
		return System.Array.ConvertAll(names, n => new Sprite(n));
	}

	static Sprite[] Numbers()
	{
		// Makes eleven sprites named "0" through "10", shared by the tree counters and the pot
		// timer.
		var names = new string[11];
		for (int i = 0; i < names.Length; i++) names[i] = i.ToString();
		return Sprites(names);
	}

	/// <summary>The sound object: music and click sources. Each scene has one; the first is kept.</summary>
	static void Sound()
	{
		// The first AudioSource starts playing and the second starts silent, so Show lists them as
		// (sound on) and (sound off).
		GameObject go = Make("SoundManager", tag: "SoundManager");
		go.AddComponent<AudioSource>().isPlaying = true;
		go.AddComponent<AudioSource>();
		go.AddComponent<SoundManager>();
	}

	/// <summary>The notice shown when money is short; its clip ends by destroying it.</summary>
	static GameObject Notice()
	{
		GameObject go = Make("Notice");
		go.AddComponent<Text>().text = "Not enough coin. You need collect enough coin to buy";
		go.AddComponent<Guild>();
		// The Show state sends TriggerGuild 2 s into the clip.
		Anim(go, "Show", "Show@2:TriggerGuild");
		return Prefab(go);
	}

	static GameObject ExitPanel(GameObject parent, LoadAndSave loadAndSave)
	{
		// The panel starts inactive; its Out state sends DisableGo at 0.3 s. DogHouse and Shop
		// pass null for loadAndSave, and only Garden passes a real one.
		GameObject go = Make("PnExitGame", parent, active: false);
		Anim(go, "In", "Out@0.3:DisableGo");
		go.AddComponent<PnExitGame>().loadAndSave = loadAndSave;
		return go;
	}

	static PnComplete LevelPanel(GameObject parent, Text coin, Text diamond)
	{
		// Four award slots, each with an Icon and an Amount child, in the same order as
		// spriteAward: coin, diamond, fertilizer, VIP fertilizer.
		GameObject go = Make("PnUpLevel", parent, active: false);
		Anim(go, "In", "Out@0.3:TriggerGO");
		go.AddComponent<DiableGo>();
		PnComplete panel = go.AddComponent<PnComplete>();
		panel.spriteAward = Sprites("IconCoin", "IconDiamond", "IconFertilizer", "IconFertilizerVIP");
		panel.goAward = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			panel.goAward[i] = Make("Award" + i, go, active: false);
			Picture("Icon", panel.goAward[i]);
			Label("Amount", panel.goAward[i]);
		}
		panel.txtCoin = coin;
		panel.txtDiamond = diamond;
		return panel;
	}

	static void Loading()
	{
		Sound();
		// The bar's fill starts at 0, so show prints fill=0 until the Loading script changes it.
		GameObject go = Make("Loading");
		Image bar = Picture("Bar", go);
		bar.fillAmount = 0;
		go.AddComponent<Loading>().loading = bar;
	}

	/// <summary>
	/// Unlike the other scenes, this one builds no SoundManager object.
	/// </summary>
	static void Samples()
	{
		Make("MoveSample").AddComponent<MoveSample>();
		Make("RotateSample", x: 3).AddComponent<RotateSample>();
		Make("SampleInfo").AddComponent<SampleInfo>();
		GameObject canvas = Make("Canvas");
		Label("Text Package Title", canvas, "-");
		Make("BtnPackage", canvas).AddComponent<GE_UIResponder>().m_PackageTitle = "Tween Samples";
		Make("BtnReset", canvas).AddComponent<LevelReset>();
	}

	static void Garden()
	{
		Sound();
		// The canvas holds both the raycaster and the controller and is tagged GameController.
		GameObject canvas = Make("Canvas", tag: "GameController");
		canvas.AddComponent<GraphicRaycaster>();
		CanvasController cc = canvas.AddComponent<CanvasController>();
		cc.raycastCanvas = Make("CanvasGarden").AddComponent<GraphicRaycaster>();
		cc.txtCoin = Label("TxtCoin", canvas);
		cc.txtDiamond = Label("TxtDiamond", canvas);
		cc.txtLevel = Label("TxtLevel", canvas);
		cc.iProgessExp = Picture("ProgressExp", canvas);
		cc.pnFade = Make("Fade", canvas, active: false);

		GameObject camera = Make("Main Camera", tag: "MainCamera");
		LoadAndSave las = camera.AddComponent<LoadAndSave>();
		// The controller and LoadAndSave refer to each other, so both assignments are needed
		// before either script runs.
		cc.loadAndSave = las;
		las.canvasController = cc;

		GameObject shop = Make("PnShop", canvas);
		cc.animPnBuy = Anim(shop);
		shop.AddComponent<PnShop>().loadAndSave = las;
		cc.pnExitGame = ExitPanel(canvas, las);

		// The help panel carries the PnHelper tag, and its three helper buttons follow the same
		// fertilizer, VIP, shovel order as pot.helpers in PotPrefab.
		GameObject help = Make("PnHelp", canvas, tag: "PnHelper");
		Anim(help);
		PnHelp pnHelp = help.AddComponent<PnHelp>();
		pnHelp.txtFertilizer = Label("TxtFertilizer", help);
		pnHelp.txtFertilizerVIP = Label("TxtFertilizerVIP", help);
		pnHelp.btnHelper = new[] { Make("BtnFertilizer", help), Make("BtnFertilizerVIP", help), Make("BtnShovel", help) };
		// BtnShowHelp hangs off the canvas, not the help panel, yet it serves as that panel's
		// close button.
		GameObject close = Make("BtnShowHelp", canvas);
		Anim(close);
		pnHelp.btnClose = close.AddComponent<Button>();

		GameObject update = Make("PnUpdate", canvas);
		Anim(update);
		PnUpdate pnUpdate = update.AddComponent<PnUpdate>();
		// Four sprite levels per side, but only three coin prices and three diamond prices.
		pnUpdate.potFronts = Sprites("PotFront0", "PotFront1", "PotFront2", "PotFront3");
		pnUpdate.potBehinds = Sprites("PotBehind0", "PotBehind1", "PotBehind2", "PotBehind3");
		pnUpdate.coinUpdate = new[] { 300, 600, 900 };
		pnUpdate.diamondUpdate = new[] { 5, 10, 15 };
		// The update panel shares the controller's Fade object and coin and diamond labels rather
		// than owning copies.
		pnUpdate.pnFade = cc.pnFade;
		pnUpdate.txtCoinGame = cc.txtCoin;
		pnUpdate.txtDiamondGame = cc.txtDiamond;
		pnUpdate.txtCoinPn = Label("TxtCoinUpdate", update);
		pnUpdate.txtDiamondPn = Label("TxtDiamondUpdate", update);
		pnUpdate.iCurrentFront = Picture("CurrentFront", update);
		pnUpdate.iCurrentBehind = Picture("CurrentBehind", update);
		pnUpdate.iUpdateFront = Picture("UpdateFront", update);
		pnUpdate.iUpdateBehind = Picture("UpdateBehind", update);
		cc.pnUpdate = update;

		GameObject buyPot = Make("PnBuyPot", canvas);
		// This animator is also handed to PlacePlant, so tapping the place collider and the buy
		// panel act on the same animator.
		Animator animBuyPot = Anim(buyPot);
		pnBuyPot pnBuy = buyPot.AddComponent<pnBuyPot>();
		pnBuy.pnFade = cc.pnFade;
		pnBuy.btnCoin = Make("BtnCoin", buyPot).AddComponent<Button>();
		pnBuy.btnDiamond = Make("BtnDiamond", buyPot).AddComponent<Button>();
		pnBuy.txtCoinGame = cc.txtCoin;
		pnBuy.txtDiamondGame = cc.txtDiamond;
		pnBuy.txtCoinBuy = Label("TxtCoinBuy", buyPot);
		pnBuy.txtDiamondBuy = Label("TxtDiamondBuy", buyPot);
		pnBuy.txtCantBuy = Label("TxtCantBuy", buyPot, active: false);
		pnBuy.loadAndSave = las;

		// The level panel reuses the help panel's fertilizer labels and the controller's money
		// labels.
		PnComplete level = LevelPanel(canvas, cc.txtCoin, cc.txtDiamond);
		level.txtFertilizer = pnHelp.txtFertilizer;
		level.txtFertilizerVIP = pnHelp.txtFertilizerVIP;
		level.canvasController = cc;
		cc.pnUpLevel = level.gameObject;

		cc.posDog = Make("PosDog", x: -3, y: -2).transform;
		cc.dogs = new GameObject[4];
		// The dogs are named GardenDog1 through GardenDog4 from index i + 1.
		for (int i = 0; i < 4; i++) cc.dogs[i] = Prefab(Make("GardenDog" + (i + 1)));

		GameObject plants = Make("Plants");
		// Nine slots under Plants at x = 0, 3, ... 24.
		for (int i = 0; i < 9; i++) Make("Slot" + i, plants, i * 3, 0);
		las.tranPlants = plants.transform;
		// LoadAndSave shares the same sprite arrays as the update panel, so a change to one is
		// seen by both.
		las.spriteFront = pnUpdate.potFronts;
		las.spriteBehind = pnUpdate.potBehinds;
		GameObject place = Make("PlacePlant");
		place.AddComponent<Collider2D>();
		place.AddComponent<PlacePlant>().pnBuyPot = animBuyPot;
		las.tranPlacePlant = place.transform;
		// The pot prefab is built last, after every object LoadAndSave needs.
		las.prePot = PotPrefab();
	}

	static GameObject PotPrefab()
	{
		Sprite[] numbers = Numbers();
		// Seven names, the six flowers and then Idle, so tranPosTreeDemo, treeDemo and
		// spriteTreeDemo get seven entries while treePlants gets six.
		string[] kinds = System.Enum.GetNames(typeof(TypeTree));
		GameObject go = Make("Pot");
		go.AddComponent<Collider2D>();
		// Touch sends two events at 0 s, TriggerSoundClick and then TriggerPlay, and Close sends
		// TriggerDeleteSeed at 0.3 s.
		Animator anim = Anim(go, null, "Touch@0:TriggerSoundClick", "Touch@0:TriggerPlay", "Close@0.3:TriggerDeleteSeed");
		Pot pot = go.AddComponent<Pot>();
		pot.spritePotFront = Renderer("Front", go);
		pot.spritePotFront.sprite = new Sprite("PotFront0");
		GameObject popup = Make("Popup", go, 0, 2);
		Animator animPopup = Anim(popup);
		pot.spritePotBehind = Renderer("Behind", go);
		pot.spritePotBehind.sprite = new Sprite("PotBehind0");
		pot.tranPopup = popup.transform;
		GameObject btnUpdate = Make("BtnUpdate", popup, 2, 0);
		btnUpdate.AddComponent<Collider2D>();
		btnUpdate.AddComponent<UpdatePot>().animPot = anim;
		GameObject btnClose = Make("BtnClose", popup, 2, 1);
		btnClose.AddComponent<Collider2D>();
		btnClose.AddComponent<UpdateClose>().animPot = animPopup;
		pot.tranPosTreeDemo = new Transform[kinds.Length];
		pot.treeDemo = new GameObject[kinds.Length];
		for (int i = 0; i < kinds.Length; i++)
		{
			// Seed places sit at x = i - 3 under the popup, so -3 to 3 for the seven kinds.
			pot.tranPosTreeDemo[i] = Make("SeedPlace" + i, popup, i - 3, 0).transform;
			GameObject demo = Make("Demo" + kinds[i]);
			demo.AddComponent<Collider2D>();
			TreeDemo treeDemo = demo.AddComponent<TreeDemo>();
			treeDemo.typeTree = (TypeTree)i;
			treeDemo.showNumberTree = Make("Count", demo);
			// Three digit renderers for each tree counter; the pot timer below gets six.
			for (int d = 0; d < 3; d++) Renderer("Digit" + d, treeDemo.showNumberTree);
			treeDemo.spriteNumber = numbers;
			pot.treeDemo[i] = Prefab(demo);
		}
		GameObject shopEntry = Make("ShopEntry");
		shopEntry.AddComponent<Collider2D>();
		shopEntry.AddComponent<Shop>();
		pot.preShop = Prefab(shopEntry);
		pot.treePlants = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			// The flower prefabs take the first six kind names, so no prefab is named Idle.
			GameObject flower = Make(kinds[i]);
			flower.AddComponent<Tree>();
			pot.treePlants[i] = Prefab(flower);
		}
		pot.preEffectPrepareHarvest = Prefab(Make("EffectReady"));
		GameObject harvest = Make("EffectHarvest");
		harvest.AddComponent<ParticleSystem>();
		harvest.AddComponent<AutoDisableParticleSystem>();
		pot.effectHarvest = Prefab(harvest);
		// One sprite per kind, named "Flower" plus the kind, e.g. FlowerRose, including
		// FlowerIdle.
		pot.spriteTreeDemo = Sprites(System.Array.ConvertAll(kinds, k => "Flower" + k));
		pot.lsSeed = new List<GameObject>();
		pot.seed = Make("Seed", go, active: false);
		GameObject effectSeed = Make("EffectSeed", pot.seed);
		effectSeed.AddComponent<ParticleSystem>();
		effectSeed.AddComponent<AutoDisableParticleSystem>();
		// The timer starts inactive one unit below the pot.
		pot.timer = Make("Timer", go, 0, -1, false);
		pot.srTimer = new SpriteRenderer[6];
		for (int i = 0; i < 6; i++) pot.srTimer[i] = Renderer("Digit" + i, pot.timer);
		pot.numbers = numbers;
		pot.tranPositionChild = Make("PosTree", go, 0, 1).transform;
		pot.helpers = new[] { Make("Fertilizer", go, active: false), Make("FertilizerVIP", go, active: false), Make("Shovel", go, active: false) };
		pot.helpers[0].AddComponent<DiableGo>();
		pot.helpers[1].AddComponent<DiableGo>();
		pot.helpers[2].AddComponent<Shovel>();
		foreach (GameObject helper in pot.helpers) Anim(helper, "Use", "Use@1:TriggerGO");
		// The out parameter writes each number renderer straight into the pot's field.
		pot.awardCoin = Award("AwardCoin", go, out pot.sNumberCoin);
		pot.awardDiamond = Award("AwardDiamond", go, out pot.sNumberDiamond);
		pot.awardExp = Award("AwardExp", go, out pot.sNumberExp);
		pot.awardFlower = Award("AwardFlower", go, out pot.sNumberFlower);
		pot.sFlower = Renderer("Flower", pot.awardFlower);
		return Prefab(go);
	}

	static GameObject Award(string name, GameObject pot, out SpriteRenderer number)
	{
		// Each award starts inactive two units above the pot; its Show state sends TriggerGO at 2
		// s.
		GameObject go = Make(name, pot, 0, 2, false);
		go.AddComponent<DiableGo>();
		Anim(go, "Show", "Show@2:TriggerGO");
		number = Renderer("Number", go);
		return go;
	}

	static void DogHouse()
	{
		Sound();
		GameObject position = Make("Position", tag: "Position");
		// Names and coordinates pair by index, so StartEat is at (0, 0), EndEat at (3, 0),
		// StartPlay at (-4, -2), EndPlay at (4, -2) and Sing at (0, 2).
		string[] places = { "StartEat", "EndEat", "StartPlay", "EndPlay", "Sing" };
		float[] xs = { 0, 3, -4, 4, 0 }, ys = { 0, 0, -2, -2, 2 };
		for (int i = 0; i < 5; i++) Make(places[i], position, xs[i], ys[i]);
		GameObject path = Make("PathLight");
		iTweenPath tweenPath = path.AddComponent<iTweenPath>();
		// The path name matches the object name, and the four nodes form a square from (-1, 1) to
		// (1, 3).
		tweenPath.pathName = "PathLight";
		tweenPath.nodes = new List<Vector3> { new Vector3(-1, 3, 0), new Vector3(1, 3, 0), new Vector3(1, 1, 0), new Vector3(-1, 1, 0) };

		GameObject canvas = Make("DogHouse", tag: "GameController");
		DogHouseController dh = canvas.AddComponent<DogHouseController>();
		canvas.AddComponent<SavePot>();
		dh.txtCoin = Label("TxtCoin", canvas);
		dh.txtDiamond = Label("TxtDiamond", canvas);
		dh.txtLevel = Label("TxtLevel", canvas);
		dh.iProgessExp = Picture("ProgressExp", canvas);
		dh.preGuild = Notice();
		dh.pnExitGame = ExitPanel(canvas, null);
		dh.pnUpLevel = LevelPanel(canvas, dh.txtCoin, dh.txtDiamond).gameObject;
		dh.numbAddCoin = FloatingNumber("NumberCoin", canvas);
		dh.numbAddExp = FloatingNumber("NumberExp", canvas);
		dh.trayEat = Make("Tray", x: 3, active: false);
		Make("Bowl", dh.trayEat, active: false);
		dh.dogs = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Each dog is tagged Player, starts in Idle with its sound playing, takes its TypeDog
			// from the loop index and starts in StateDog.Else.
			GameObject dog = Make("Dog" + (i + 1), tag: "Player");
			Anim(dog, "Idle");
			dog.AddComponent<AudioSource>().isPlaying = true;
			dog.AddComponent<Collider2D>();
			Dog script = dog.AddComponent<Dog>();
			script.typeDog = (TypeDog)i;
			script.stateDog = StateDog.Else;
			dh.dogs[i] = Prefab(dog);
		}

		GameObject item = Make("PnItem", canvas);
		// In sends TriggerAppearStart at 0 s and TriggerAppearEnd at 0.3 s; Out sends TriggerOut
		// at 0.3 s.
		dh.pnItem = Anim(item, null, "In@0:TriggerAppearStart", "In@0.3:TriggerAppearEnd", "Out@0.3:TriggerOut");
		dh.scriptPnItem = item.AddComponent<PnItem>();
		GameObject eat = Make("PnEat", item, active: false), play = Make("PnPlay", item, active: false), bath = Make("PnBath", item, active: false);
		// The order eat, play, bath matches TypePlay, whose values index pnItems.
		dh.scriptPnItem.pnItems = new[] { eat, play, bath };
		foreach (GameObject panel in dh.scriptPnItem.pnItems) Anim(panel);

		PnEat pnEat = eat.AddComponent<PnEat>();
		pnEat.dogHouseController = dh;
		pnEat.tranTray = dh.trayEat.transform;
		string[] foods = { "Bone", "Bones", "Cake", "CakeBones" };
		// Food prefabs are tagged Eat and placed at (3, 0), the same x as the tray.
		pnEat.foods = System.Array.ConvertAll(foods, f => Prefab(Make(f, tag: "Eat"), 3, 0));

		PnPlay pnPlay = play.AddComponent<PnPlay>();
		pnPlay.dogHouseController = dh;
		pnPlay.baseBall = Ball("BaseBall");
		pnPlay.basketBall = Ball("BasketBall");
		GameObject radio = Make("Radio");
		radio.AddComponent<Radio>();
		pnPlay.radio = Prefab(radio, 1, 2);

		PnBath pnBath = bath.AddComponent<PnBath>();
		pnBath.dogHouseController = dh;
		GameObject brush = Make("Brush");
		brush.AddComponent<Brush>();
		pnBath.brush = Prefab(brush);
		GameObject shower = Make("Shower"), soap = Make("Soap"), towel = Make("Towel");
		shower.AddComponent<Shower>();
		// Soap gets a Shower component too, so it behaves like the shower.
		soap.AddComponent<Shower>();
		towel.AddComponent<DiableGo>();
		Anim(towel, "Dry", "Dry@2:TriggerGO");
		// The shower sits at y = 4, and the soap and towel at y = 3.
		pnBath.shower = Prefab(shower, 0, 4);
		pnBath.soap = Prefab(soap, 0, 3);
		pnBath.towel = Prefab(towel, 0, 3);
	}

	static GameObject FloatingNumber(string name, GameObject parent)
	{
		GameObject go = Make(name, parent, active: false);
		go.AddComponent<Text>();
		go.AddComponent<Number>();
		Anim(go, "Float", "Float@1:DisableGo");
		return go;
	}

	static GameObject Ball(string name)
	{
		GameObject go = Make(name);
		go.AddComponent<Rigidbody2D>();
		// The ball's radius is 0.3 instead of the default 0.5. If forceBall goes to AddForce once
		// from rest, the stub's 0.02 s step gives a velocity of (6, 2).
		go.AddComponent<Collider2D>().radius = 0.3f;
		go.AddComponent<Ball>().forceBall = new Vector2(300, 100);
		return Prefab(go, 0, -2);
	}

	static void Shop()
	{
		Sound();
		GameObject canvas = Make("Shop");
		SellController sc = canvas.AddComponent<SellController>();
		sc.txtCoin = Label("TxtCoin", canvas);
		sc.txtDiamond = Label("TxtDiamond", canvas);
		sc.pnExitGame = ExitPanel(canvas, null);
		// One notice prefab is shared by all three shop panels.
		GameObject notice = Notice();
		BuyPot pots = ShopPanel("PnPots", canvas, sc, notice, TypeBuy.Pot, new[] { 100, 300, 600, 1000 });
		// Only the pots panel gets SavePot.
		pots.gameObject.AddComponent<SavePot>();
		BuyPot seeds = ShopPanel("PnSeeds", canvas, sc, notice, TypeBuy.Seeds, new[] { 10, 20, 40, 60, 50, 50 });
		BuyPot dogs = ShopPanel("PnDogs", canvas, sc, notice, TypeBuy.Dog, new[] { 500, 800, 1200, 1500 });
		// Dogs have a second price list in diamonds alongside the coin prices.
		dogs.prices2 = new[] { 10, 20, 30, 40 };
		// The order pots, seeds, dogs matches TypeBuy, whose values index pnBuy.
		sc.pnBuy = new[] { pots.gameObject, seeds.gameObject, dogs.gameObject };
		sc.btnCoin = new GameObject[4];
		sc.btnDiamond = new GameObject[4];
		sc.btnGet = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// All three button sets are children of the dogs panel; the Get buttons start
			// inactive.
			sc.btnCoin[i] = Make("BtnCoin" + i, dogs.gameObject);
			sc.btnDiamond[i] = Make("BtnDiamond" + i, dogs.gameObject);
			sc.btnGet[i] = Make("BtnGet" + i, dogs.gameObject, active: false);
		}
	}

	static BuyPot ShopPanel(string name, GameObject parent, SellController sc, GameObject notice, TypeBuy type, int[] prices)
	{
		// The panel and each price tag start inactive. There is one tag per price, so the seeds
		// panel gets six and the others four.
		GameObject go = Make(name, parent, active: false);
		BuyPot buy = go.AddComponent<BuyPot>();
		buy.typebuy = type;
		buy.prices = prices;
		buy.sellController = sc;
		buy.preGuild = notice;
		buy.pricePots = new GameObject[prices.Length];
		for (int i = 0; i < prices.Length; i++)
		{
			GameObject price = Make("Price" + i, go, active: false);
			// The tag shows the price with a leading minus, e.g. "-100" for the first pot.
			price.AddComponent<Text>().text = "-" + prices[i];
			price.AddComponent<PriceDisable>();
			// A pot state on each tag sends SetDisable 1 s into the clip.
			Anim(price, null, "pot@1:SetDisable");
			buy.pricePots[i] = price;
		}
		return buy;
	}
}
