/*
 * Maps a key string to a newly constructed enemy. createEnemyByString compares the key against a
 * fixed chain of string literals. Some branches return the new enemy at once and others store it
 * in ret, which is returned at the end; both paths give a fresh instance. An unknown or null key
 * matches nothing and returns null, so callers must check the result.
 */
using UnityEngine;

public class EnemyCreator : FNode
{
    #region Constructors
    public EnemyCreator()
        : base()
    {
    }
    #endregion
    #region Public Methods

    /// <summary>
    /// Matching is exact and case-sensitive, so "Bat" or "bat " returns null. Keys do not always
    /// match class names: "qb" builds AntQueen, "final" builds General and "boss-goatskull" builds
    /// SkullHelmetBoss.
    /// </summary>
    public static Enemy createEnemyByString(string str)
    {
		Enemy ret = null;

		if (str == "spikeybot") {
			Spikeybot t = new Spikeybot();
			ret = t;
		}
        else if (str == "simplebot")
        {
            SimpleBot t = new SimpleBot();
            ret = t;
        }
        else if (str == "shootbot")
        {
            ShootBot d = new ShootBot();
            ret = d;
        }
        else if (str == "rabiddog")
        {
            RabidDog d = new RabidDog();
            ret = d;
        }
        else if (str == "boar")
        {
            Boar b = new Boar();
            ret = b;
        }
        else if (str == "ram")
        {
            Ram r = new Ram();
            ret = r;
        }
        else if (str == "bat")
        {
            Bat b = new Bat();
            ret = b;
        }
        else if (str == "boss-goatskull")
        {
            ret = new SkullHelmetBoss();
        }
        else if (str == "spitlizard")
        {
            return new SpitLizard();
        }
        else if (str == "smallspider")
        {
            ret = new SmallSpider();
        }
        else if (str == "bigsnake")
        {
            ret = new bigSnake();
        }
        else if (str == "roller")
        {
            ret = new rollerBot();
        }
        else if (str == "snowgoat")
        {
            ret = new SnowGoat();
        }
        else if (str == "bigdino")
        {
            return new BigDino();
        }
        else if (str == "wisp")
        {
            ret = new Wisp();
        }
        else if (str == "rockmonster")
        {
            ret = new RockMonster();
        }
        else if (str == "giantdino")
        {
            return new GiantDino();
        }
        else if (str == "ratter")
        {
            return new Ratter();
        }
        else if (str == "tremor")
        {
            return new Tremor();
        }
        else if (str == "frogdog")
        {
            ret = new FrogDog();
        }
        else if (str == "qb")
        {
            return new AntQueen();
        }
        else if (str == "scorpion")
        {
            return new Skorpion();
        }
        else if (str == "vulture")
        {
            return new Vulture();
        }
        else if (str == "flatbug")
        {
            ret = new FlatBug();
        }
        else if (str == "blobert")
        {
            ret = new Blobert();
        }
        else if (str == "bloblet")
        {
            ret = new Bloblet();
        }
        else if (str == "stealthcat")
        {
            return new StealthCat();
        }
        else if (str == "walrus")
        {
            ret = new Walrus();
        }
        else if (str == "bish")
        {
            return new Bish();
        }
        else if (str == "manta")
        {
            return new Manta();
        }
        else if (str == "bigmech")
        {
            return new BigMech();
        }
        else if (str == "abductor")
        {
            return new Abductor();
        }
        else if (str == "final")
        {
            return new General();
        }
        else if (str == "crazyfinal")
        {
            return new CrazyGeneral();
        }
        // Reached by keys whose branch assigns ret, and by unmatched keys, which leave ret null.
        return ret;
    }


    #endregion
}
