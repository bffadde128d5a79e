/*
 * Trait is a plain data node that holds a display name, a description, a save key, numeric tuning
 * values and a set of flags. The flags mark which ability or modifier a trait carries. Each
 * concrete trait is a subclass whose constructor fills in only the fields it uses.
 */
using UnityEngine;
	public class Trait : FNode
	{
		public string name;
        public string description;
        /// <summary>
        /// saveString is a short lowercase key kept separate from the display name; for example,
        /// Likes_Death has the name "Macabre" and the key "macabre".
        /// </summary>
        public string saveString;
        public float modifier;
        public float cooldown;
        /// <summary>
        /// cooldownOG sits beside cooldown so a starting value can be kept while cooldown changes.
        /// </summary>
        public float cooldownOG;

		//abilities
        public bool isInspire;
        public bool isNinja;
        public bool isMedic;
		public bool isArsonist;
        public bool explodes;
        public bool likesDeath;

		//modifieres
        public bool isMovementModifier;
		public bool isEXPmodifier;
        public bool isLootingMOdifier;
        public bool isPugilist;
        public bool increasesRange;
        public bool midigatesDamagePercent;
        public bool improvesWeaponAccuracy;
		public bool multipliesMoneyAmount;
		public bool takesMoney;
        public bool chanceToNotFire;
        public bool avoidsDeath;
        public bool boostsCrewXP;
        public bool blueMyself;
        public bool betterRepair;
        public bool hipster;
        public bool cooldownMod;
        public bool adustsHP;
        public bool isLive;
        public bool isGunRUnner;
        public bool permanentHPAdjust;
        public bool fireRepMod;
        public bool invisible;
        public bool isDiplomat;
        public bool tacticalbonus;
		public bool isSolvezo;
		public bool isFood;
	}
	/// <summary>
	/// Likes_Death sets only likesDeath among the flags. Every other flag stays false, and modifier
	/// and cooldown stay 0.
	/// </summary>
	public class Likes_Death : Trait
	{
		public Likes_Death()
		{
			this.name = "Macabre";
			this.description = "This crewman appreciates death. Health regenerated when a fellow crewmen dies.";
			this.likesDeath = true;
			this.saveString = "macabre";
		}
	}
