/*
 * Static shop catalogue data for category id 0, named "Consumables" with the sub name "One time
 * use only!", holding sixteen products that all pass the coins currency code 0. As in the other
 * category definition classes, each product is a static field. An array is filled from those
 * fields through the stProduct ref constructor, and the category object is built from that array
 * by ref, all in textual order. Where a name states a pack size, the amount field matches it. For
 * example, "Coin Magnet\n10 pack" has amount 10 and "Air Strike\n5 pack" has amount 5.
 */
using UnityEngine;

public class clCategoryConsumablesDefs
{
	/// <summary>
	/// Category id 0; the characters and coins definition classes use 1 and 2.
	/// </summary>
	private const int cSHOP_CATEGORY_CONSUMABLES 				= 0;
	/// <summary>
	/// Currency codes: every product in this class passes 0, and 1 matches the money code that the
	/// other category classes declare.
	/// </summary>
	private const int cSHOP_PRODUCT_MONETIZE_COINS 				= 0;
	private const int cSHOP_PRODUCT_MONETIZE_MONEY 				= 1;
	
	/// <summary>
	/// The value -1 lies outside the 0 to 15 range held by the products below, and no definition or
	/// array entry uses it.
	/// </summary>
	public const int cSHOP_PRODUCT_NULL							= -1;
	/// <summary>
	/// Ids 0 to 15 run without gaps and equal each product's index in
	/// cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF. For example, cSHOP_PRODUCT_GOLD is 10 and Gold is
	/// the eleventh entry.
	/// </summary>
	public const int cSHOP_PRODUCT_COIN_MAGNET 					= 0;
	public const int cSHOP_PRODUCT_COINS_X2 					= 1;
	public const int cSHOP_PRODUCT_AIR_STRIKE 					= 2;
	public const int cSHOP_PRODUCT_DOUBLE_DAMAGE 				= 3;
	public const int cSHOP_PRODUCT_AMMO_CRATE 					= 4;
	public const int cSHOP_PRODUCT_HEAD_START_LV_1 				= 5;
	public const int cSHOP_PRODUCT_PISTOL_AMMO 					= 6;
	public const int cSHOP_PRODUCT_SHOTGUN_AMMO 				= 7;
	public const int cSHOP_PRODUCT_MACHINEGUN_AMMO 				= 8;
	public const int cSHOP_PRODUCT_GRENADES_AMMO 				= 9;
	public const int cSHOP_PRODUCT_GOLD							= 10;
	public const int cSHOP_PRODUCT_CROWBAR						= 11;
	public const int cSHOP_PRODUCT_PARTS						= 12;
	public const int cSHOP_PRODUCT_CLOTHES 						= 13;
	public const int cSHOP_PRODUCT_TOOLS						= 14;
	public const int cSHOP_PRODUCT_FOOD							= 15;

	
	
	/// <summary>
	/// Instances hold no state, since every definition here is static.
	/// </summary>
	public clCategoryConsumablesDefs()
	{
	
	}
	
	
	/// <summary>
	/// Price and amount are set separately. This pack pairs amount 10 with price 250, and the coins
	/// X2 pack below uses the same pair.
	/// </summary>
	public static clShopDefs.stProduct cSHOP_PRODUCT_COIN_MAGNET_DEF =
		new clShopDefs.stProduct(cSHOP_CATEGORY_CONSUMABLES, 										// category
								cSHOP_PRODUCT_COIN_MAGNET, 											// id
								string.Empty, 												// sku
								"Coin Magnet\n10 pack",												// name
								"Grab every coin!",										// subname
								string.Empty,											// description
								"MM_SH_CoinMagnet",	// image
								10,															// amount
								cSHOP_PRODUCT_MONETIZE_COINS, 										// currency
								250		 													// price
								);
	
	/// <summary>
	/// Same 250 price and amount of 10 as the coin magnet; only the id, name, subname and image
	/// differ.
	/// </summary>
	public static clShopDefs.stProduct cSHOP_PRODUCT_COINS_X2_DEF =
		new clShopDefs.stProduct(cSHOP_CATEGORY_CONSUMABLES, 										// category
								cSHOP_PRODUCT_COINS_X2, 											// id
								string.Empty, 												// sku
								"Coins X2\n10 pack",												// name
								"Each coin\ncounts double",										// subname
								string.Empty,											// description
								"MM_SH_CoinsX2",	// image
								10,															// amount
								cSHOP_PRODUCT_MONETIZE_COINS, 										// currency
								250		 													// price
								);

	/// <summary>
	/// Keeps the 250 price, but its amount is 5, matching the "5 pack" in its name.
	/// </summary>
	public static clShopDefs.stProduct cSHOP_PRODUCT_AIR_STRIKE_DEF =
		new clShopDefs.stProduct(cSHOP_CATEGORY_CONSUMABLES, 										// category
								cSHOP_PRODUCT_AIR_STRIKE, 											// id
								string.Empty, 												// sku
								"Air Strike\n5 pack",												// name
								"Death from\nabove!!!",										// subname
								string.Empty,										// description
								"MM_SH_Wep_AirStrike",	// image
								5,															// amount
								cSHOP_PRODUCT_MONETIZE_COINS, 										// currency
								250		 													// price
								);
	
	
	
	/// <summary>
	/// Priced at 1000 for 5 units, against 250 for the 5 air strikes above, so the cost per unit is
	/// four times higher (200 against 50).
	/// </summary>
	public static clShopDefs.stProduct cSHOP_PRODUCT_DOUBLE_DAMAGE_DEF =
		new clShopDefs.stProduct(cSHOP_CATEGORY_CONSUMABLES, 										// category
								cSHOP_PRODUCT_DOUBLE_DAMAGE, 										// id
								string.Empty, 												// sku
								"Damage X2\n5 pack",												// name
								"Double your\nweapons power!",										// subname
								string.Empty,											// description
								"MM_SH_DoubleDamage",	// image
								5,															// amount
								cSHOP_PRODUCT_MONETIZE_COINS, 										// currency
								1000		 													// price
								);

	
	/// <summary>
	/// At 3000 coins for 5 units, this has the highest price of all the consumables.
	/// </summary>
	public static clShopDefs.stProduct cSHOP_PRODUCT_AMMO_CRATE_DEF =
		new clShopDefs.stProduct(cSHOP_CATEGORY_CONSUMABLES, 										// category
								cSHOP_PRODUCT_AMMO_CRATE, 											// id
								string.Empty, 												// sku
								"Ammo Crate\n5 pack",												// name
								"All weapons\nfor one run!",										// subname
								string.Empty,										// description
								"MM_SH_AmmoCrate",	// image
								5,															// amount
								cSHOP_PRODUCT_MONETIZE_COINS, 										// currency
								3000		 													// price
								);

	/// <summary>
	/// Amount is 1. The "150m" in the name is display text only and is not held in any field here.
	/// </summary>
	public static clShopDefs.stProduct cSHOP_PRODUCT_HEADSTART_LV_1_DEF =
		new clShopDefs.stProduct(cSHOP_CATEGORY_CONSUMABLES, 										// category
								cSHOP_PRODUCT_HEAD_START_LV_1, 											// id
								string.Empty, 												// sku
								"Headstart\n150m",												// name
								"Cut to the chase!",										// subname
								string.Empty,											// description
								"MM_SH_HeadStartLv1",	// image
								1,															// amount
								cSHOP_PRODUCT_MONETIZE_COINS, 										// currency
								250		 													// price
								);

	/// <summary>
	/// The four ammo entries start here. Each pairs its own amount and price: 12 for 250 here, 6
	/// for 450 for shotgun ammo, 50 for 750 for machine gun ammo, and 1 for 1000 for a grenade.
	/// </summary>
	public static clShopDefs.stProduct cSHOP_PRODUCT_PISTOL_AMMO_DEF =
		new clShopDefs.stProduct(cSHOP_CATEGORY_CONSUMABLES, 										// category
		                         cSHOP_PRODUCT_PISTOL_AMMO, 											// id
		                         string.Empty, 												// sku
		                         "Pistol Ammo",												// name
		                         "9mm Ammo",										// subname
		                         string.Empty,											// description
		                         string.Empty,	// image
		                         12,															// amount
		                         cSHOP_PRODUCT_MONETIZE_COINS, 
		                         250		 													// price
		                         );

	public static clShopDefs.stProduct cSHOP_PRODUCT_SHOTGUN_AMMO_DEF =
		new clShopDefs.stProduct(cSHOP_CATEGORY_CONSUMABLES, 										// category
		                         cSHOP_PRODUCT_SHOTGUN_AMMO, 											// id
		                         string.Empty, 												// sku
		                         "Shotgun Ammo",												// name
		                         "Shells",										// subname
		                         string.Empty,											// description
		                         string.Empty,	// image
		                         6,															// amount
		                         cSHOP_PRODUCT_MONETIZE_COINS, 
		                         450		 													// price
		                         );

	public static clShopDefs.stProduct cSHOP_PRODUCT_MACHINEGUN_AMMO_DEF =
		new clShopDefs.stProduct(cSHOP_CATEGORY_CONSUMABLES, 										// category
		                         cSHOP_PRODUCT_MACHINEGUN_AMMO, 											// id
		                         string.Empty, 												// sku
		                         "Machine Gun Ammo",												// name
		                         "Bullets",										// subname
		                         string.Empty,											// description
		                         string.Empty,	// image
		                         50,															// amount
		                         cSHOP_PRODUCT_MONETIZE_COINS, 
		                         750		 													// price
		                         );

	/// <summary>
	/// The only ammo entry with amount 1. Its price of 1000 matches the six entries that follow.
	/// </summary>
	public static clShopDefs.stProduct cSHOP_PRODUCT_GRENADES_AMMO_DEF =
		new clShopDefs.stProduct(cSHOP_CATEGORY_CONSUMABLES, 										// category
		                         cSHOP_PRODUCT_GRENADES_AMMO, 											// id
		                         string.Empty, 												// sku
		                         "Grenade",												// name
		                         "Explosive!!!",										// subname
		                         string.Empty,											// description
		                         string.Empty,	// image
		                         1,															// amount
		                         cSHOP_PRODUCT_MONETIZE_COINS, 
		                         1000		 													// price
		                         );
	
	

	
	/// <summary>
	/// The six entries from Gold to Food share one shape: empty subname, description and image,
	/// amount 1 and price 1000. They differ only in id and name.
	/// </summary>
	public static clShopDefs.stProduct cSHOP_PRODUCT_GOLD_DEF =
		new clShopDefs.stProduct(cSHOP_CATEGORY_CONSUMABLES, 										// category
								cSHOP_PRODUCT_GOLD, 												// id
								string.Empty, 												// sku
								"Gold",														// name
								string.Empty,										// subname
								string.Empty,											// description
								string.Empty,	// image
								1,															// amount
								cSHOP_PRODUCT_MONETIZE_COINS, 										// currency
								1000		 													// price
								);
	
	public static clShopDefs.stProduct cSHOP_PRODUCT_CROWBAR_DEF =
		new clShopDefs.stProduct(cSHOP_CATEGORY_CONSUMABLES, 										// category
								cSHOP_PRODUCT_CROWBAR, 												// id
								string.Empty, 												// sku
								"Crowbar",													// name
								string.Empty,										// subname
								string.Empty,											// description
								string.Empty,	// image
								1,															// amount
								cSHOP_PRODUCT_MONETIZE_COINS, 										// currency
								1000		 													// price
								);
	
	public static clShopDefs.stProduct cSHOP_PRODUCT_PARTS_DEF =
		new clShopDefs.stProduct(cSHOP_CATEGORY_CONSUMABLES, 										// category
								cSHOP_PRODUCT_PARTS, 												// id
								string.Empty, 												// sku
								"Parts",													// name
								string.Empty,										// subname
								string.Empty,											// description
								string.Empty,	// image
								1,															// amount
								cSHOP_PRODUCT_MONETIZE_COINS, 										// currency
								1000		 													// price
								);
	
	public static clShopDefs.stProduct cSHOP_PRODUCT_CLOTHES_DEF =
		new clShopDefs.stProduct(cSHOP_CATEGORY_CONSUMABLES, 										// category
								cSHOP_PRODUCT_CLOTHES, 										// id
								string.Empty, 												// sku
								"Clothes",													// name
								string.Empty,										// subname
								string.Empty,											// description
								string.Empty,	// image
								1,															// amount
								cSHOP_PRODUCT_MONETIZE_COINS, 										// currency
								1000		 													// price
								);
	
	public static clShopDefs.stProduct cSHOP_PRODUCT_TOOLS_DEF =
		new clShopDefs.stProduct(cSHOP_CATEGORY_CONSUMABLES, 										// category
								cSHOP_PRODUCT_TOOLS, 												// id
								string.Empty, 												// sku
								"Tools",													// name
								string.Empty,										// subname
								string.Empty,											// description
								string.Empty,	// image
								1,															// amount
								cSHOP_PRODUCT_MONETIZE_COINS, 										// currency
								1000		 													// price
								);
	
	/// <summary>
	/// Id 15 is the last product, so a new one would take 16 and be appended to the array.
	/// </summary>
	public static clShopDefs.stProduct cSHOP_PRODUCT_FOOD_DEF =
		new clShopDefs.stProduct(cSHOP_CATEGORY_CONSUMABLES, 										// category
								cSHOP_PRODUCT_FOOD, 												// id
								string.Empty, 												// sku
								"Food",														// name
								string.Empty,										// subname
								string.Empty,											// description
								string.Empty,	// image
								1,															// amount
								cSHOP_PRODUCT_MONETIZE_COINS, 										// currency
								1000		 													// price
								);

	
	
	/// <summary>
	/// Sixteen entries in id order 0 to 15; keeping them in step with the id constants lets any id
	/// serve as an index into this array. The array has to stay below the product fields it reads,
	/// because static fields initialise in textual order.
	/// </summary>
	public static clShopDefs.stProduct[] cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF =
	{
		 new clShopDefs.stProduct(ref cSHOP_PRODUCT_COIN_MAGNET_DEF)
		,new clShopDefs.stProduct(ref cSHOP_PRODUCT_COINS_X2_DEF)
		,new clShopDefs.stProduct(ref cSHOP_PRODUCT_AIR_STRIKE_DEF)
		,new clShopDefs.stProduct(ref cSHOP_PRODUCT_DOUBLE_DAMAGE_DEF)
		,new clShopDefs.stProduct(ref cSHOP_PRODUCT_AMMO_CRATE_DEF)
		,new clShopDefs.stProduct(ref cSHOP_PRODUCT_HEADSTART_LV_1_DEF)
		,new clShopDefs.stProduct(ref cSHOP_PRODUCT_PISTOL_AMMO_DEF)
		,new clShopDefs.stProduct(ref cSHOP_PRODUCT_SHOTGUN_AMMO_DEF)
		,new clShopDefs.stProduct(ref cSHOP_PRODUCT_MACHINEGUN_AMMO_DEF)
		,new clShopDefs.stProduct(ref cSHOP_PRODUCT_GRENADES_AMMO_DEF)
		,new clShopDefs.stProduct(ref cSHOP_PRODUCT_GOLD_DEF)
		,new clShopDefs.stProduct(ref cSHOP_PRODUCT_CROWBAR_DEF)
		,new clShopDefs.stProduct(ref cSHOP_PRODUCT_PARTS_DEF)
		,new clShopDefs.stProduct(ref cSHOP_PRODUCT_CLOTHES_DEF)
		,new clShopDefs.stProduct(ref cSHOP_PRODUCT_TOOLS_DEF)
		,new clShopDefs.stProduct(ref cSHOP_PRODUCT_FOOD_DEF)
	};

	/// <summary>
	/// Constructed after the products array above is assigned, because static initializers run in
	/// textual order.
	/// </summary>
	public static clShopDefs.stCategory cSHOP_CATEGORY_CONSUMABLES_DEF = new clShopDefs.stCategory
																					(	
																						cSHOP_CATEGORY_CONSUMABLES, // id
																						"Consumables", // name
																						"One time use only!", // sub name
																						string.Empty, // fun description
																						ref cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF
																					);

	
}
