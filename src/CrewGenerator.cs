using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Makes crewmen: random crew of each race, hires, the special NPCs, the race object or trait a
/// saved string names, and the sprite segments of bodies, hair and armour. Names come from
/// Assets/Resources/TextFiles/crewnames.txt, which loadDataToGame reads; it must run before any
/// crewman is generated.
/// Sprite names are "race_part_colour_animation": the body is race_head_skin, race_mtorso_skin (or
/// ftorso for women) and race_legs_skin, hair is race_hair_haircolour, armour is race_head_,
/// race_chestpiece_ and race_pants_ with the piece's colorName, and a single-sprite body is the
/// skin alone. Animations are stand, standturned, jump, shootgun, shootrifle and the numbered
/// frames run1.., shootrunrifle1.., shootrungun1.., use1.., climb1.., punch1.. and dead1...
/// </summary>
public class CrewGenerator : FNode
{
	private const int runFrames = 6;

	private const int useFrames = 4;

	private const int climbFrames = 6;

	private const int punchFrames = 6;

	private const int deadFrames = 6;

	private static List<string> maleFirstNames = new List<string>();

	private static List<string> femaleFirstNames = new List<string>();

	private static List<string> lastNames = new List<string>();

	private static string[] humanSkins = new string[] { "pink", "tan", "brown", "black" };

	private static string[] humanMaleHair = new string[] { "brown", "black", "blond", "red", "blackbeard", "brownbeard" };

	private static string[] humanFemaleHair = new string[] { "fbrown", "fblack", "fblond", "fred" };

	// Anoa accessories start with m or f, which the gender swap event relies on.
	private static string[] anoaMaleHair = new string[] { "m1", "m2", "m3" };

	private static string[] anoaFemaleHair = new string[] { "f1", "f2", "f3" };

	public CrewGenerator()
		: base()
	{
	}

	/// <summary>
	/// Reads the name lists. Each line is "male", "female" or "last", then '=' and the names
	/// separated by '*'. Calling it again replaces the lists.
	/// </summary>
	public void loadDataToGame()
	{
		maleFirstNames = new List<string>();
		femaleFirstNames = new List<string>();
		lastNames = new List<string>();
		string[] lines = File.ReadAllText("Assets/Resources/TextFiles/crewnames.txt").Split('\n');
		for (int i = 0; i < lines.Length; i++)
		{
			string[] keyAndNames = lines[i].Trim().Split('=');
			if (keyAndNames.Length < 2)
			{
				continue;
			}
			List<string> list = null;
			if (keyAndNames[0] == "male")
			{
				list = maleFirstNames;
			}
			else if (keyAndNames[0] == "female")
			{
				list = femaleFirstNames;
			}
			else if (keyAndNames[0] == "last")
			{
				list = lastNames;
			}
			if (list == null)
			{
				continue;
			}
			string[] names = keyAndNames[1].Split('*');
			for (int j = 0; j < names.Length; j++)
			{
				if (names[j].Trim() != string.Empty)
				{
					list.Add(names[j].Trim());
				}
			}
		}
	}

	/// <summary>
	/// A random crewman of the race, body built; null for a race it does not know.
	/// </summary>
	public static Crewmen createRandomCrewmen(string race)
	{
		if (race == "human")
		{
			return generateRandomHuman();
		}
		else if (race == "anoa")
		{
			return generateRandomAnoa();
		}
		else if (race == "kaidun")
		{
			return generateRandomKaidun();
		}
		else if (race == "kursha")
		{
			return generateRandomKursha();
		}
		else if (race == "suna")
		{
			return generateRandomSuna();
		}
		else if (race == "dronecopter")
		{
			return GenerateRandomDroneCopter();
		}
		else if (race == "bashien" || race == "robot" || race == "sholdro" || race == "drone")
		{
			return finishRandomCrewman(generateRaceObjectFromString(race));
		}
		return null;
	}

	/// <summary>
	/// A random crewman for a hire list: as createRandomCrewmen, with each skill at level 0 to 2
	/// (races that cannot level keep their fixed stats). Null for an unknown race, so empty
	/// entries of an agency's stock give no one.
	/// </summary>
	public static Crewmen createRandomHireableCrewmen(string race)
	{
		Crewmen crewman = createRandomCrewmen(race);
		if (crewman != null && crewman.canLevelUp)
		{
			crewman.setStats(UnityEngine.Random.Range(0, 3), UnityEngine.Random.Range(0, 3), UnityEngine.Random.Range(0, 3), UnityEngine.Random.Range(0, 3));
			crewman.SetRepLevel(UnityEngine.Random.Range(0, 3));
		}
		return crewman;
	}

	public static Crewmen generateRandomHuman()
	{
		return finishRandomCrewman(new Human());
	}

	public static Crewmen generateRandomAnoa()
	{
		return finishRandomCrewman(new Anoa());
	}

	public static Crewmen generateRandomKaidun()
	{
		return finishRandomCrewman(new Kaidun());
	}

	public static Crewmen generateRandomKursha()
	{
		return finishRandomCrewman(new Kursha());
	}

	public static Crewmen generateRandomSuna()
	{
		return finishRandomCrewman(new Suna());
	}

	public static Crewmen GenerateRandomDroneCopter()
	{
		return finishRandomCrewman(new Quad());
	}

	/// <summary>
	/// The unique crewmen: internetjanitor, iraelas, blackdog and yellowdog (NPCs met on planets,
	/// also rebuilt by id when a save is loaded) and the event crewmen cloner (a clone of the
	/// captain that slowly dies) and bluer (a blue Kursha rebel). Null for any other id.
	/// </summary>
	public static NPC generateSpecialNPC(string id)
	{
		NPC npc = new NPC();
		if (id == "internetjanitor")
		{
			npc.race = "human";
			npc.isMale = true;
			npc.skinColor = "pink";
			npc.hairColor = "brown";
			npc.firstName = "Internet";
			npc.lastName = "Janitor";
			createBody(npc);
			npc.SetHpOriginal(30f);
			npc.setHealth(30f);
			npc.addTrait(new Trait_IJ());
			setupSpecialTalker(npc, id);
		}
		else if (id == "iraelas")
		{
			npc.race = "sholdro";
			npc.skinColor = "sholdro";
			npc.firstName = "Iraelas";
			npc.lastName = string.Empty;
			createBody(npc);
			npc.SetHpOriginal(30f);
			npc.setHealth(30f);
			npc.canEquipArmor = false;
			npc.canEquipGuns = false;
			setupSpecialTalker(npc, id);
		}
		else if (id == "blackdog" || id == "yellowdog")
		{
			npc.race = "dog";
			if (id == "blackdog")
			{
				npc.skinColor = "blackdog";
				npc.firstName = "Black";
			}
			else
			{
				npc.skinColor = "dog";
				npc.firstName = "Yellow";
			}
			npc.lastName = "Dog";
			createBody(npc);
			// As a dog NPC from a map: 50 health and the sprite 8 lower.
			npc.singleSprite.y = npc.singleSprite.y - 8f;
			npc.SetHpOriginal(50f);
			npc.setHealth(50f);
			npc.canEquipArmor = false;
			npc.canEquipGuns = false;
			setupSpecialTalker(npc, id);
		}
		else if (id == "cloner")
		{
			Crewmen captain = CrewmenManager.getCrewmanByIndex(0);
			npc.race = captain.race;
			npc.isMale = captain.isMale;
			npc.isFemale = captain.isFemale;
			npc.skinColor = captain.skinColor;
			npc.hairColor = captain.hairColor;
			npc.firstName = captain.firstName;
			npc.lastName = captain.lastName;
			giveId(npc);
			createBody(npc);
			npc.setStats(captain.getNavigationLevel(), captain.getEngineeringLevel(), captain.getScannerLevel(), captain.getTacticalLevel());
			npc.SetRepLevel(captain.getRepairLevel());
			npc.SetHpOriginal(captain.GetHpOriginal());
			npc.setHealth(captain.GetHpOriginal());
			npc.addTrait(new Trait_doomed());
		}
		else if (id == "bluer")
		{
			npc.race = "kursha";
			npc.isFemale = true;
			npc.skinColor = "blue";
			npc.firstName = randomFirstName(true);
			npc.lastName = randomLastName();
			giveId(npc);
			createBody(npc);
			npc.SetHpOriginal(30f);
			npc.setHealth(30f);
		}
		else
		{
			npc = null;
		}
		return npc;
	}

	/// <summary>
	/// A new object of the race class the string names, with random first and last names. Any
	/// other string (such as a single-sprite skin like "dog") gives a plain Crewmen with an empty
	/// race. No body is built.
	/// </summary>
	public static Crewmen generateRaceObjectFromString(string str)
	{
		Crewmen crewman = null;
		if (str == "human")
		{
			crewman = new Human();
		}
		else if (str == "anoa")
		{
			crewman = new Anoa();
		}
		else if (str == "kaidun")
		{
			crewman = new Kaidun();
		}
		else if (str == "kursha")
		{
			crewman = new Kursha();
		}
		else if (str == "suna")
		{
			crewman = new Suna();
		}
		else if (str == "bashien")
		{
			crewman = new Bashien();
		}
		else if (str == "robot")
		{
			crewman = new Robot();
		}
		else if (str == "sholdro")
		{
			crewman = new Sholdro();
		}
		else if (str == "drone")
		{
			crewman = new Drones();
		}
		else if (str == "dronecopter")
		{
			crewman = new Quad();
		}
		else
		{
			crewman = new Crewmen();
			crewman.race = string.Empty;
		}
		crewman.firstName = randomFirstName(UnityEngine.Random.Range(0, 2) == 1);
		crewman.lastName = randomLastName();
		return crewman;
	}

	/// <summary>
	/// The trait class whose saveString (the text a save stores for it) is str; null if none.
	/// </summary>
	public static Trait generateTraitFromString(string str)
	{
		Trait trait = null;
		if (str == "arsonist")
		{
			trait = new Trait_Arsonist();
		}
		else if (str == "edwards")
		{
			trait = new Trait_Edwards();
		}
		else if (str == "fastlearner")
		{
			trait = new Trait_FastLearner();
		}
		else if (str == "janitor")
		{
			trait = new Trait_IJ();
		}
		else if (str == "pugilist")
		{
			trait = new Trait_Pugilist();
		}
		else if (str == "sharpshooter")
		{
			trait = new Trait_Sharpshooter();
		}
		else if (str == "tactician")
		{
			trait = new Trait_Tactician();
		}
		else if (str == "technicallyblind")
		{
			trait = new Trait_TechnicallyBlind();
		}
		else if (str == "bluemyself")
		{
			trait = new Trait_bluemyself();
		}
		else if (str == "butterfingers")
		{
			trait = new Trait_butterfingers();
		}
		else if (str == "diplomat")
		{
			trait = new Trait_diplomat();
		}
		else if (str == "doomed")
		{
			trait = new Trait_doomed();
		}
		else if (str == "dullshooter")
		{
			trait = new Trait_dullshooter();
		}
		else if (str == "energetic")
		{
			trait = new Trait_energetic();
		}
		else if (str == "explodes")
		{
			trait = new Trait_explodes();
		}
		else if (str == "ezmoney")
		{
			trait = new Trait_ezmone();
		}
		else if (str == "ff")
		{
			trait = new Trait_firefighter();
		}
		else if (str == "first")
		{
			trait = new Trait_first();
		}
		else if (str == "grabby")
		{
			trait = new Trait_grabby();
		}
		else if (str == "greed")
		{
			trait = new Trait_greed();
		}
		else if (str == "gunrunner")
		{
			trait = new Trait_gunrunner();
		}
		else if (str == "hipster")
		{
			trait = new Trait_hipster();
		}
		else if (str == "inspire")
		{
			trait = new Trait_inspires();
		}
		else if (str == "invisible")
		{
			trait = new Trait_invisibleman();
		}
		else if (str == "keeneye")
		{
			trait = new Trait_keeneye();
		}
		else if (str == "lethargic")
		{
			trait = new Trait_lethargic();
		}
		else if (str == "medic")
		{
			trait = new Trait_medic();
		}
		else if (str == "misfire")
		{
			trait = new Trait_misfire();
		}
		else if (str == "needsglasses")
		{
			trait = new Trait_needsGlasses();
		}
		else if (str == "nerd")
		{
			trait = new Trait_nerd();
		}
		else if (str == "slowlearner")
		{
			trait = new Trait_slowToLearn();
		}
		else if (str == "slowshot")
		{
			trait = new Trait_slowshot();
		}
		else if (str == "solvezo")
		{
			trait = new Trait_solvezo();
		}
		else if (str == "starathlete")
		{
			trait = new Trait_starathlete();
		}
		else if (str == "sturdy")
		{
			trait = new Trait_sturdy();
		}
		else if (str == "tightgenes")
		{
			trait = new Trait_tightgenes();
		}
		else if (str == "weak")
		{
			trait = new Trait_weak();
		}
		else if (str == "fastshot")
		{
			trait = new trait_fastshot();
		}
		else if (str == "glutton")
		{
			trait = new trait_glutton();
		}
		else if (str == "greasemonkey")
		{
			trait = new trait_greasemonkey();
		}
		else if (str == "ninja")
		{
			trait = new trait_ninja();
		}
		else if (str == "macabre")
		{
			trait = new Likes_Death();
		}
		return trait;
	}

	/// <summary>
	/// Gives an existing crewman (an NPC from a map) the race, a random look for it, random names
	/// and an id, and builds the body.
	/// </summary>
	public static void genearteRandomCrewmenFromCrewmenObject(Crewmen crewman, string race)
	{
		Crewmen template = generateRaceObjectFromString(race);
		crewman.race = template.race;
		crewman.skinColor = template.skinColor;
		randomLook(crewman);
		giveId(crewman);
		createBody(crewman);
	}

	/// <summary>
	/// Builds the body from race, gender, skinColor and hairColor, then the crewman's graphics
	/// (selector, health bar, icon). Human, anoa, kaidun and kursha get head, torso, legs and, if
	/// hairColor is set, hair; every other race gets the single sprite of its skin.
	/// </summary>
	public static void createBody(Crewmen crewman)
	{
		if (crewman.race == "human" || crewman.race == "anoa" || crewman.race == "kaidun" || crewman.race == "kursha")
		{
			crewman.isSingleSprite = false;
			string torso = "mtorso";
			if (crewman.isFemale)
			{
				torso = "ftorso";
			}
			crewman.head = new CrewSpriteSegment();
			setFrames(crewman.head, crewman.race + "_head_" + crewman.skinColor);
			crewman.head.isHead = true;
			crewman.AddChild(crewman.head);
			crewman.torso = new CrewSpriteSegment();
			setFrames(crewman.torso, crewman.race + "_" + torso + "_" + crewman.skinColor);
			crewman.torso.isTorso = true;
			crewman.AddChild(crewman.torso);
			crewman.legs = new CrewSpriteSegment();
			setFrames(crewman.legs, crewman.race + "_legs_" + crewman.skinColor);
			crewman.legs.isLegs = true;
			crewman.AddChild(crewman.legs);
			if (crewman.hairColor != null && crewman.hairColor != string.Empty)
			{
				createHair(crewman);
				crewman.AddChild(crewman.hairOrAccessory);
			}
		}
		else
		{
			SingleSpriteBody(crewman);
		}
		crewman.setGraphics();
	}

	/// <summary>
	/// Makes hairOrAccessory from race and hairColor. The caller adds it as a child.
	/// </summary>
	public static void createHair(Crewmen crewman)
	{
		crewman.hairOrAccessory = new CrewSpriteSegment();
		setFrames(crewman.hairOrAccessory, crewman.race + "_hair_" + crewman.hairColor);
	}

	/// <summary>
	/// Makes the one-sprite body named by skinColor (suna, sholdro, robot, drone, dog, blackdog,
	/// ...) and adds it. Graphics are left to the caller.
	/// </summary>
	public static void SingleSpriteBody(Crewmen crewman)
	{
		crewman.isSingleSprite = true;
		crewman.singleSprite = new CrewSpriteSegment();
		setFrames(crewman.singleSprite, crewman.skinColor);
		crewman.AddChild(crewman.singleSprite);
	}

	/// <summary>
	/// Head armour frames for the race, from the segment's colorName (e.g. human_head_bounty_).
	/// </summary>
	public static void generateSpecificHelmetToSpriteSegement(CrewSpriteSegment segment, string race)
	{
		setFrames(segment, race + "_head_" + segment.colorName);
	}

	/// <summary>
	/// Chest armour frames for the race, from the segment's colorName (e.g. human_chestpiece_bounty_).
	/// </summary>
	public static void generateSpecificShirtToSpriteSegement(CrewSpriteSegment segment, string race)
	{
		setFrames(segment, race + "_chestpiece_" + segment.colorName);
	}

	/// <summary>
	/// Leg armour frames for the race, from the segment's colorName (e.g. human_pants_bounty_).
	/// </summary>
	public static void generateSpecificLegsForSpriteSegment(CrewSpriteSegment segment, string race)
	{
		setFrames(segment, race + "_pants_" + segment.colorName);
	}

	/// <summary>
	/// Random look, names and id for a new race object, then the body and 30 health.
	/// </summary>
	private static Crewmen finishRandomCrewman(Crewmen crewman)
	{
		randomLook(crewman);
		giveId(crewman);
		createBody(crewman);
		crewman.SetHpOriginal(30f);
		crewman.setHealth(30f);
		return crewman;
	}

	/// <summary>
	/// Gender, names, and for the races that have them a random skin (human) and hair (human and
	/// anoa). Other races keep the skin their class gives them.
	/// </summary>
	private static void randomLook(Crewmen crewman)
	{
		bool female = UnityEngine.Random.Range(0, 2) == 1;
		crewman.isMale = !female;
		crewman.isFemale = female;
		crewman.firstName = randomFirstName(female);
		crewman.lastName = randomLastName();
		crewman.hairColor = string.Empty;
		if (crewman.race == "human")
		{
			crewman.skinColor = pick(humanSkins);
			if (female)
			{
				crewman.hairColor = pick(humanFemaleHair);
			}
			else
			{
				crewman.hairColor = pick(humanMaleHair);
			}
		}
		else if (crewman.race == "anoa")
		{
			if (female)
			{
				crewman.hairColor = pick(anoaFemaleHair);
			}
			else
			{
				crewman.hairColor = pick(anoaMaleHair);
			}
		}
	}

	/// <summary>
	/// Makes an NPC one that is talked to (dialogue id = its id) and that stays unique once hired.
	/// </summary>
	private static void setupSpecialTalker(NPC npc, string id)
	{
		npc.rank = 999;
		npc.pauseNeeds = true;
		npc.setAsTalker();
		npc.id = id;
		npc.name = id;
		npc.unique = true;
	}

	/// <summary>
	/// Crew are found by id (stations, talking, saves), so each generated one gets its own.
	/// </summary>
	private static void giveId(Crewmen crewman)
	{
		crewman.id = crewman.id + "crewman" + UnityEngine.Random.Range(0f, 100000f);
	}

	private static string randomFirstName(bool female)
	{
		if (female)
		{
			return femaleFirstNames[UnityEngine.Random.Range(0, femaleFirstNames.Count)];
		}
		return maleFirstNames[UnityEngine.Random.Range(0, maleFirstNames.Count)];
	}

	private static string randomLastName()
	{
		return lastNames[UnityEngine.Random.Range(0, lastNames.Count)];
	}

	private static string pick(string[] choices)
	{
		return choices[UnityEngine.Random.Range(0, choices.Length)];
	}

	/// <summary>
	/// Sets every frame of a segment from the sprite-name prefix and shows its stand frame.
	/// </summary>
	private static void setFrames(CrewSpriteSegment segment, string prefix)
	{
		segment.stand = Futile.atlasManager.GetElementWithName(prefix + "_stand");
		segment.standturned = Futile.atlasManager.GetElementWithName(prefix + "_standturned");
		segment.jump = Futile.atlasManager.GetElementWithName(prefix + "_jump");
		segment.shootgun = Futile.atlasManager.GetElementWithName(prefix + "_shootgun");
		segment.shootrifle = Futile.atlasManager.GetElementWithName(prefix + "_shootrifle");
		segment.run = numberedFrames(prefix + "_run", runFrames);
		segment.shootrunrifle = numberedFrames(prefix + "_shootrunrifle", runFrames);
		segment.shootrungun = numberedFrames(prefix + "_shootrungun", runFrames);
		segment.use = numberedFrames(prefix + "_use", useFrames);
		segment.climb = numberedFrames(prefix + "_climb", climbFrames);
		segment.punch = numberedFrames(prefix + "_punch", punchFrames);
		segment.dead = numberedFrames(prefix + "_dead", deadFrames);
		segment.setSprite(prefix + "_stand");
		segment.standing();
	}

	/// <summary>
	/// Frames named name1 to nameN.
	/// </summary>
	private static FAtlasElement[] numberedFrames(string name, int count)
	{
		FAtlasElement[] frames = new FAtlasElement[count];
		for (int i = 0; i < count; i++)
		{
			frames[i] = Futile.atlasManager.GetElementWithName(name + (i + 1));
		}
		return frames;
	}
}
