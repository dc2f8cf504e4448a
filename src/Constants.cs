/*
 * Keeps the game's fixed settings in one class with no methods. It holds store product identifiers
 * with matching reward amounts and prices, achievement and leaderboard identifiers with their
 * rewards, ad and SDK keys, store and social links, pack sizes and prices, enemy difficulty mixes,
 * scene names, failure and briefing text, and a design screen size. The const members are
 * compile-time values copied into every place that reads them. The static fields and arrays are
 * instead read at run time, and any code can reassign them.
 */
using UnityEngine;


/// <summary>
/// Every member is const or static, so callers read each one through the type name, as
/// Constants.totalLevels, without creating an instance.
/// </summary>
public class Constants {
	
	// MARKET BILLING
	public const string INAPP_KEY = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
	
	/// <summary>
	/// The integer prices below carry no unit of their own; this code is the only currency
	/// information stored with them.
	/// </summary>
	public const string INAPP_CURRENCY = "USD";
		
		// STORE UI INFORMATION
	public const string PACKAGE_1 = "com.jaltavex.wwh3d.cash2500"; //product name in market
	public const string PACKAGE_2 = "com.jaltavex.wwh3d.cash5500"; //product name in market
	public const string PACKAGE_3 = "com.jaltavex.wwh3d.cash12500"; //product name in market
	public const string PACKAGE_4 = "com.jaltavex.wwh3d.cash21000"; //product name in market
	public const string PACKAGE_5 = "com.jaltavex.wwh3d.gold10";
	public const string PACKAGE_6 = "com.jaltavex.wwh3d.gold22";
	public const string PACKAGE_7 = "com.jaltavex.wwh3d.gold50";
	public const string PACKAGE_8 = "com.jaltavex.wwh3d.gold100";
	public const string PACKAGE_9 = "com.brilaro.lhs3d.gold100";
	public const string PACKAGE_10 = "com.brilaro.sts.gold300";
	public const string PACKAGE_11 = "com.mos.vgp6.100kcash";
	public const string PACKAGE_12 = "com.mos.vgp7.200gold";
	public const string PACKAGE_13 = "com.jaltavex.wwh3d.vgp1";
	public const string PACKAGE_14 = "com.mos.vgp1.weaponbundle1";
	public const string PACKAGE_15 = "com.mos.vgp2.weaponbundle2";
	public const string PACKAGE_16 = "com.mos.vgp3.weaponbundle3";
	public const string PACKAGE_17 = "com.mos.vgp4.weaponbundle4";
	public const string PACKAGE_18 = "com.mos.vgp5.weaponbundle5";

	/// <summary>
	/// Packages 1 to 12 each have a single amount field, while 13 to 18 split their contents over
	/// several fields below. Code that reads PACKAGE_n_AMOUNT by pattern therefore fits only the
	/// first twelve.
	/// </summary>
	public const int PACKAGE_1_AMOUNT = 2500;
	public const int PACKAGE_2_AMOUNT = 5500;
	public const int PACKAGE_3_AMOUNT = 12500;
	public const int PACKAGE_4_AMOUNT = 21000;
	public const int PACKAGE_5_AMOUNT = 10;
	public const int PACKAGE_6_AMOUNT = 22;
	public const int PACKAGE_7_AMOUNT = 50;
	public const int PACKAGE_8_AMOUNT = 100;
	public const int PACKAGE_9_AMOUNT = 100;
	public const int PACKAGE_10_AMOUNT = 300;
	public const int PACKAGE_11_AMOUNT = 100000;
	public const int PACKAGE_12_AMOUNT = 200;
	/// <summary>
	/// Package 13 grants two quantities, 15000 and 40, kept as separate fields rather than one
	/// amount.
	/// </summary>
	public const int PACKAGE_13_AMOUNT_1 = 15000;
	public const int PACKAGE_13_AMOUNT_2 = 40;
	/// <summary>
	/// Bundles 14 and 15 define five counts each (two weapon values, medkit, armor and freezer),
	/// and bundles 16 to 18 define two each (weapon and grenade); each bundle still has exactly one
	/// PACKAGE_n_PRICE.
	/// </summary>
	public const int PACKAGE_14_WEAPON_1 = 3;
	public const int PACKAGE_14_WEAPON_2 = 6;
	public const int PACKAGE_14_MEDKIT = 2;
	public const int PACKAGE_14_ARMOR = 3;
	public const int PACKAGE_14_FREEZER = 5;
	public const int PACKAGE_15_WEAPON_1 = 4;
	public const int PACKAGE_15_WEAPON_2 = 8;
	public const int PACKAGE_15_MEDKIT = 5;
	public const int PACKAGE_15_ARMOR = 4;
	public const int PACKAGE_15_FREEZER = 10;
	public const int PACKAGE_16_WEAPON = 4;
	public const int PACKAGE_16_GRENADE = 10;
	public const int PACKAGE_17_WEAPON = 8;
	public const int PACKAGE_17_GRENADE = 10;
	public const int PACKAGE_18_WEAPON = 7;
	public const int PACKAGE_18_GRENADE = 10;


	/// <summary>
	/// Prices follow the package numbering. PACKAGE_10_PRICE, at 1999, is the largest, and packages
	/// 1, 6 and 18 all cost 99, so a price alone cannot identify a package.
	/// </summary>
	public const int PACKAGE_1_PRICE = 99;
	public const int PACKAGE_2_PRICE = 199;
	public const int PACKAGE_3_PRICE = 399;
	public const int PACKAGE_4_PRICE = 599;
	public const int PACKAGE_5_PRICE = 699;
	public const int PACKAGE_6_PRICE = 99;
	public const int PACKAGE_7_PRICE = 199;
	public const int PACKAGE_8_PRICE = 399;
	public const int PACKAGE_9_PRICE = 599;
	public const int PACKAGE_10_PRICE = 1999;
	public const int PACKAGE_11_PRICE = 799;
	public const int PACKAGE_12_PRICE = 499;
	public const int PACKAGE_13_PRICE = 499;
	public const int PACKAGE_14_PRICE = 499;
	public const int PACKAGE_15_PRICE = 699;
	public const int PACKAGE_16_PRICE = 199;
	public const int PACKAGE_17_PRICE = 199;
	public const int PACKAGE_18_PRICE = 99;


	/// <summary>
	/// The ad-removal purchase sits outside the numbered series, with its own identifier on the
	/// next line and its own price of 99.
	/// </summary>
	public const int PACKAGE_REMOVEADD_PRICE = 99;
	public const string REMOVEADS = "com.jaltavex.wwh3d.removead";
	
	//Game Center
	public const string ACIDFBFAN = "YOUR_ACHIEVEMENT_ID_FBFAN";
	/// <summary>
	/// Each ACID identifier pairs by name with a reward constant further down, for example
	/// ACIDHUNTER with ACIDHUNTERREWARD (10). The FBFAN, SUPPORTER, TWITTERANNOUNCER and MANOFMEANS
	/// rewards carry COMPLETED in their names instead.
	/// </summary>
	public const string ACIDSUPPORTER = "YOUR_ACHIEVEMENT_ID_SUPPORTER";
	public const string ACIDTWITTERANNOUNCER = "YOUR_ACHIEVEMENT_ID_TWITTERANNOUNCER";
	public const string ACIDAPPRENTICE = "YOUR_ACHIEVEMENT_ID_APPRENTICE";
	public const string ACIDKILLER = "YOUR_ACHIEVEMENT_ID_KILLER";
	public const string ACIDHUNTER = "YOUR_ACHIEVEMENT_ID_HUNTER";
	public const string ACIDDESTROYER = "YOUR_ACHIEVEMENT_ID_DESTROYER";
	public const string ACIDIMMORTAL = "YOUR_ACHIEVEMENT_ID_IMMORTAL";
	public const string ACIDEXPLORER = "YOUR_ACHIEVEMENT_ID_EXPLORER";
	public const string ACIDBUYER = "YOUR_ACHIEVEMENT_ID_BUYER";
	public const string ACIDCOLLECTOR = "YOUR_ACHIEVEMENT_ID_COLLECTOR";
	public const string ACIDSNIPER = "YOUR_ACHIEVEMENT_ID_SNIPER";
	public const string ACIDGUNNER = "YOUR_ACHIEVEMENT_ID_GUNNER";
	public const string ACIDPOWERFUL = "YOUR_ACHIEVEMENT_ID_POWERFUL";
	public const string ACIDHEADHUNTER = "YOUR_ACHIEVEMENT_ID_HEADHUNTER";
	public const string ACIDBLOWER = "YOUR_ACHIEVEMENT_ID_BLOWER";
	public const string ACIDSARVIOUR = "YOUR_ACHIEVEMENT_ID_SARVIOUR";
	public const string ACIDPUNISHER = "YOUR_ACHIEVEMENT_ID_PUNISHER";
	public const string ACIDMANOFMEANS = "YOUR_ACHIEVEMENT_ID_MANOFMEANS";
	/// <summary>
	/// The leaderboard identifier has no reward constant of its own.
	/// </summary>
	public const string LIDMASTERSLAYER = "YOUR_LEADERBOARD_ID_MASTERSLAYER";

	/// <summary>
	/// This is a writable static, not a const. It starts at 0 and holds whatever run-time code last
	/// assigned to it.
	/// </summary>
	public static float XSCALE = 0;
	// GAME SETTINGS
	public const string INTERSTITIAL_ID_IOS = "YOUR_INTERSTITIAL_ID_IOS";
	public const string INTERSTITIAL_ID_ANDROID = "YOUR_INTERSTITIAL_ID_ANDROID";
	
	/// <summary>
	/// Both store URLs are static strings rather than consts, so code can replace them at run time.
	/// </summary>
	public static string iOS7AppStoreURLFormat = "itms-apps://itunes.apple.com/app/idYOUR_APP_STORE_ID";
		
	public static string iOSAppStoreURLFormat = "itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=YOUR_APP_STORE_ID";
	public const string BundleID = "com.jaltavex.wild.wolf.hunting2015"; 
	public const string GAME_NAME = "com.brilaro.safari.lionhunting";
	
	public const string AMAZON_MOREGAMES_LINK="amzn://apps/android?s=com.brilaro";
	public const string ANDOIRD_MOREGAMES_LINK = "https://play.google.com/store/apps/developer?id=Sample+Studio";
	public const string FACEBOOK_LINK = "https://www.facebook.com/samplestudio";
	public const string TWITTER_LINK = "https://twitter.com/samplestudio";
	public const string AMAZON_RATEUS_LINK = "amzn://apps/android?p=com.brilaro.safari.lionhunting";
	public const string ANDROID_RATEUS_LINK = "https://play.google.com/store/apps/details?id=com.jaltavex.wild.wolf.hunting2015";
	/// <summary>
	/// Each pack array pairs by index with the price array below it: grenadePacks[1] = 5 costs
	/// grenadePacksPrice[1] = 2750. All six arrays have three entries, so only indexes 0 to 2 are
	/// valid, and since they are public static arrays, any code can change their elements.
	/// </summary>
	public static int[] grenadePacks = new int[] { 3, 5, 10 };
	public static int[] grenadePacksPrice = new int[] { 1500, 2750, 4000 };
	
	public static int[] medicalKitPacks = new int[] { 2, 5, 10 };
	public static int[] medicalKitPacksPrice = new int[] { 25, 50, 100 };
	
	public static int[] timeFreezerPacks = new int[] { 3, 5, 10 };
	public static int[] timeFreezerPacksPrice = new int[] { 1500, 15, 25 };
	
	/// <summary>
	/// There are four shield prices, one more than each pack array, so this array is indexed
	/// separately from them.
	/// </summary>
	public static int[] sheildPrices = new int[]{15,25,35,50};
	
	/// <summary>
	/// Skipping a level costs 50, and completing one pays 30.
	/// </summary>
	public const int COINSTOSKIPLEVEL = 50;

	public const int LEVELCOMPLETEREWARD = 30;
	
	/// <summary>
	/// Each array splits a level's enemies into easy, medium and hard shares that add to 1:
	/// 0.6+0.2+0.2, 0.4+0.3+0.3 and 0.2+0.4+0.4. A change to one share needs an opposite change
	/// elsewhere to keep that sum, and float rounding can make the sum differ slightly from 1.
	/// </summary>
	public static float[] BASIC_LEVEL_ENEMY_PERCENTAGE = new float[]{0.6f,0.2f,0.2f}; // Easy, Medium,Hard 
	public static float[] MEDIUM_LEVEL_ENEMY_PERCENTAGE = new float[]{0.4f,0.3f,0.3f}; // Easy, Medium,Hard 
	public static float[] BOSS_LEVEL_ENEMY_PERCENTAGE = new float[]{0.2f,0.4f,0.4f}; // Easy, Medium,Hard 
	//Game screen Names
	public const string SCENE_EPISODE1 = "Env_01_Check";
	public const string SCENE_EPISODE2 = "Env_01_Check_Eve";

	public const string SCENE_MENU = "MenusScene";
	
	//Mission Failed
	public const string MISSION_FAIL_TIMEUP = "Time's up";
	/// <summary>
	/// Failure reasons are stored as full sentences rather than codes, so any comparison against
	/// them must match the text exactly.
	/// </summary>
	public const string MISSION_FAIL_ATTACKEDBYENEMY = "Enemy attacked the target";
	public const string MISSION_FAIL_PLAYERDEAD = "You could not survive";
	public const string MISSION_FAIL_ENEMYESCAPED = "You missed the shot";
	public const string MISSION_FAIL_WRONGENEMY="Wrong guy executed";	
	public const string MISSION_FAIL_WRONGORDER="You have been spotted. Choose target carefully";	
	
	//Intro
	public const string INTRO_START = "Welcome to the Frozen Frontier soldier! I'm Major Rick Stone and I will give you a briefing about your mission.";
	public const string INTRO_MID = "Konard glacier is a disputed territory between us and the neighbouring country. We have confirmed intelligence reports that enemy has fortified its position in a far off but strategically sensitive area of the glacier.";
	public const string INTRO_END = "Your mission is to penetrate the area. Destroy enemy supply line, communication channels  and military installations. Remember once you cross the enemy lines you are on your own. Best of luck.";

	/// <summary>
	/// Total level count; whether valid level numbers run 1 to 15 or 0 to 14 depends on how callers
	/// count.
	/// </summary>
	public const int totalLevels = 15;
	//screen dimensions
	public const float SCREEN_WIDTH = 1300f;
	public const float SCREEN_HEIGHT=800f;
	
	/// <summary>
	/// Achievement rewards range from 5 (apprentice, killer) to 50 (immortal, headhunter), and the
	/// 19 values add up to 320.
	/// </summary>
	public const int ACIDFBFANCOMPLETEDREWARD = 10;
	public const int ACIDSUPPORTERCOMPLETEDREWARD = 10;
	public const int ACIDTWITTERANNOUNCERCOMPLETEDREWARD = 10;
	public const int ACIDAPPRENTICEREWARD = 5;
	public const int ACIDKILLERREWARD = 5;
	public const int ACIDHUNTERREWARD = 10;
	public const int ACIDDESTROYERREWARD = 20;
	public const int ACIDIMMORTALREWARD = 50;
	public const int ACIDEXPLORERREWARD = 10;
	public const int ACIDBUYERREWARD = 25;
	public const int ACIDCOLLECTORREWARD = 25;
	public const int ACIDSNIPERREWARD = 15;
	public const int ACIDGUNNERREWARD = 15;
	public const int ACIDPOWERFULREWARD = 15;
	public const int ACIDHEADHUNTERREWARD = 50;
	public const int ACIDBLOWERREWARD = 10;
	public const int ACIDSARVIOURREWARD = 10;
	public const int ACIDPUNISHERREWARD = 10;
	public const int ACIDMANOFMEANSCOMPLETEDREWARD = 15;
	
	public const string AndroidAppTokenPlayHaven = "YOUR_PLAYHAVEN_ANDROID_TOKEN";
    /// <summary>
    /// Token and secret pairs, one pair per platform, stored as consts.
    /// </summary>
    public const string AndroidAppSecretPlayHaven = "YOUR_PLAYHAVEN_ANDROID_SECRET";
    public const string iOSAppTokenPlayHaven = "YOUR_PLAYHAVEN_IOS_TOKEN";
    public const string iOSAppSecretPlayHaven = "YOUR_PLAYHAVEN_IOS_SECRET";

	public const string receiptVerifyLiveURL = "http://203.0.113.10/inapp/receipt/Verification";
	
	public const string bundleID = "com.brilaro.safari.lionhunting";
}
