/*
 * Static shop catalogue data for category id 1, named "Characters", holding ten products that each
 * have amount 1, the money currency code and a price of 0. Each product is built once as a public
 * static field. A products array is then filled from those fields through the stProduct ref
 * constructor, and the category object takes that array by ref. All of it runs in the static
 * initializer in textual order, so the category depends on the array and the array on every
 * product field above it. The public id constants give each product's id and also its position in
 * the array.
 */
using UnityEngine;

public class clCategoryCharactersDefs
{
	/// <summary>
	/// Category id passed to every product below and to the category object. The coins and
	/// consumables definition classes use ids 2 and 0.
	/// </summary>
	private const int cSHOP_CATEGORY_CHARACTERS 				= 1;
	/// <summary>
	/// Currency code passed to every product here. The coins and consumables classes each redeclare
	/// the same value 1 privately, so a change has to be made in each class.
	/// </summary>
	private const int cSHOP_PRODUCT_MONETIZE_MONEY 				= 1;
	
	/// <summary>
	/// Ids 0 to 9 run without gaps, and each equals the index of its product in
	/// cSHOP_CATEGORY_CHARACTERS_PRODUCTS_DEF. For example, cSHOP_PRODUCT_PISTOL is 3 and the
	/// pistol entry is the fourth in that array.
	/// </summary>
	public const int cSHOP_PRODUCT_ASSAULT_RIFLE_1 				= 0;
	public const int cSHOP_PRODUCT_ASSAULT_RIFLE_2 				= 1;
	public const int cSHOP_PRODUCT_MINIGUN 						= 2;
	public const int cSHOP_PRODUCT_PISTOL 						= 3;
	public const int cSHOP_PRODUCT_RIFLE 						= 4;
	public const int cSHOP_PRODUCT_RPG 							= 5;
	public const int cSHOP_PRODUCT_SHOTGUN 						= 6;
	public const int cSHOP_PRODUCT_SNIPER 						= 7;
	public const int cSHOP_PRODUCT_SMG 							= 8;
	public const int cSHOP_PRODUCT_NO_ADS 						= 9;
	

	/// <summary>
	/// Instances hold no state, since every definition in this class is static.
	/// </summary>
	public clCategoryCharactersDefs()
	{
	
	}
	
	

	/// <summary>
	/// The product fields are declared in a different order from their ids; only the array below
	/// sets the order the category receives. The \n in name and description text splits it over two
	/// lines.
	/// </summary>
	public static clShopDefs.stProduct cSHOP_PRODUCT_PISTOL_DEF =
		new clShopDefs.stProduct(cSHOP_CATEGORY_CHARACTERS, 								// category
								cSHOP_PRODUCT_PISTOL, 											// id
								"SKU_Pistol", 										// sku
								"Pistol",														// name
								string.Empty,													// subname
								"Short range\nLow fire rate",									// description
								"MM_SH_Wep_Pistol",												// image
								1, 							// amount
								cSHOP_PRODUCT_MONETIZE_MONEY, 										// currency
								0		 														// price
								);
	
	public static clShopDefs.stProduct cSHOP_PRODUCT_SMG_DEF =
		new clShopDefs.stProduct(cSHOP_CATEGORY_CHARACTERS, 															// category
								cSHOP_PRODUCT_SMG, 																	// id
								"SKU_Smg", 																	// sku
								"SMG",																				// name
								string.Empty,																		// subname
								"Low power\nMedium Range",															// description
								"MM_SH_Wep_SMG",																	// image
								1, 												// amount
								cSHOP_PRODUCT_MONETIZE_MONEY, 														// currency
								0 																				// price
								);
	
	public static clShopDefs.stProduct cSHOP_PRODUCT_RIFLE_DEF =
		new clShopDefs.stProduct(cSHOP_CATEGORY_CHARACTERS, 															// category
								cSHOP_PRODUCT_RIFLE, 																// id
								"SKU_Rifle", 																// sku
								"Rifle",																			// name
								string.Empty,																		// subname
								"Piercing bullets\nMedium Power",													// description
								"MM_SH_Wep_Rifle",																	// image
								1, 												// amount
								cSHOP_PRODUCT_MONETIZE_MONEY, 														// currency
								0 																				// price
								);
	
	public static clShopDefs.stProduct cSHOP_PRODUCT_SHOTGUN_DEF =
		new clShopDefs.stProduct(cSHOP_CATEGORY_CHARACTERS, 															// category
								cSHOP_PRODUCT_SHOTGUN, 																// id
								"SKU_Shotgun", 																// sku
								"Shotgun",																			// name
								string.Empty,																		// subname
								"Short Range\nHigh Power",															// description
								"MM_SH_Wep_Shotgun",																// image
								1, 																	// amount
								cSHOP_PRODUCT_MONETIZE_MONEY, 														// currency
								0																	// price
								);
	
	/// <summary>
	/// The field keeps the spelling RIFLR, and the array below refers to it by that name, so a
	/// rename has to change both places.
	/// </summary>
	public static clShopDefs.stProduct cSHOP_PRODUCT_ASSAULT_RIFLR_1_DEF =
		new clShopDefs.stProduct(cSHOP_CATEGORY_CHARACTERS, 															// category
								cSHOP_PRODUCT_ASSAULT_RIFLE_1, 														// id
								"SKU_SemiAuto", 															// sku
								"Semi-Auto\nMachine Gun",															// name
								string.Empty,																		// subname
								"Semi Auto\nMedium Power",															// description
								"MM_SH_Wep_AR_1",																	// image
								1, 																	// amount
								cSHOP_PRODUCT_MONETIZE_MONEY, 														// currency
								0																	// price
								);
	
	public static clShopDefs.stProduct cSHOP_PRODUCT_SNIPER_DEF =
		new clShopDefs.stProduct(cSHOP_CATEGORY_CHARACTERS, 															// category
								cSHOP_PRODUCT_SNIPER, 																// id
								"SKU_Sniper", 																// sku
								"Sniper Rifle",																		// name
								string.Empty,																		// subname
								"Piercing bullets\nFast Fire",														// description
								"MM_SH_Wep_Sniper",																	// image
								1, 												// amount
								cSHOP_PRODUCT_MONETIZE_MONEY, 														// currency
								0 																					// price
								);
	
	public static clShopDefs.stProduct cSHOP_PRODUCT_ASSAULT_RIFLE_2_DEF =
		new clShopDefs.stProduct(cSHOP_CATEGORY_CHARACTERS, 															// category
								cSHOP_PRODUCT_ASSAULT_RIFLE_2, 														// id
								"SKU_FullAuto", 																// sku
								"Full-Auto\nMachine Gun",															// name
								string.Empty,																		// subname
								"Full Auto\nMedium Power",															// description
								"MM_SH_Wep_AR_2",																	// image
								1, 																	// amount
								cSHOP_PRODUCT_MONETIZE_MONEY, 														// currency
								0																	// price
								);

	public static clShopDefs.stProduct cSHOP_PRODUCT_MINIGUN_DEF =
		new clShopDefs.stProduct(cSHOP_CATEGORY_CHARACTERS, 															// category
								cSHOP_PRODUCT_MINIGUN, 																// id
								"SKU_Minigun", 																// sku
								"MiniGun",																			// name
								string.Empty,																		// subname
								"Domination!",																		// description
								"MM_SH_Wep_Minigun",																// image
								1, 												// amount
								cSHOP_PRODUCT_MONETIZE_MONEY, 														// currency
								0 																					// price
								);
	
	public static clShopDefs.stProduct cSHOP_PRODUCT_RPG_DEF =
		new clShopDefs.stProduct(cSHOP_CATEGORY_CHARACTERS, 															// category
								cSHOP_PRODUCT_RPG, 																	// id
								"SKU_Rpg", 																	// sku
								"RPG",																				// name
								string.Empty,																		// subname
								"Low precision\nEXTREME power",														// description
								"MM_SH_Wep_RPG",																	// image
								1, 												// amount
								cSHOP_PRODUCT_MONETIZE_MONEY, 														// currency
								0 																					// price
								);
	
	/// <summary>
	/// Id 9 is the last id and sits last in the array, matching its id like the other entries.
	/// </summary>
	public static clShopDefs.stProduct cSHOP_PRODUCT_NO_ADS_DEF =
		new clShopDefs.stProduct(cSHOP_CATEGORY_CHARACTERS, 															// category
								cSHOP_PRODUCT_NO_ADS, 																	// id
								"noads", 																	// sku
								"noads",																				// name
								string.Empty,																		// subname
								"no ads",														// description
								"MM_SH_Wep_RPG",																	// image
								1, 												// amount
								cSHOP_PRODUCT_MONETIZE_MONEY, 														// currency
								0 																					// price
								);							


	
	/// <summary>
	/// This array must stay below every product field it reads, because static fields initialise in
	/// textual order and a field placed lower would not yet be assigned. Entries are listed in id
	/// order 0 to 9, so a new product takes the next id and is appended here.
	/// </summary>
	public static clShopDefs.stProduct[] cSHOP_CATEGORY_CHARACTERS_PRODUCTS_DEF =
	{
		 new clShopDefs.stProduct(ref cSHOP_PRODUCT_ASSAULT_RIFLR_1_DEF)
		,new clShopDefs.stProduct(ref cSHOP_PRODUCT_ASSAULT_RIFLE_2_DEF)
		,new clShopDefs.stProduct(ref cSHOP_PRODUCT_MINIGUN_DEF)
		,new clShopDefs.stProduct(ref cSHOP_PRODUCT_PISTOL_DEF)
		,new clShopDefs.stProduct(ref cSHOP_PRODUCT_RIFLE_DEF)
		,new clShopDefs.stProduct(ref cSHOP_PRODUCT_RPG_DEF)
		,new clShopDefs.stProduct(ref cSHOP_PRODUCT_SHOTGUN_DEF)
		,new clShopDefs.stProduct(ref cSHOP_PRODUCT_SNIPER_DEF)
		,new clShopDefs.stProduct(ref cSHOP_PRODUCT_SMG_DEF)
		,new clShopDefs.stProduct(ref cSHOP_PRODUCT_NO_ADS_DEF)
	};

	/// <summary>
	/// Static fields initialise in textual order, so this must stay below the products array it
	/// takes, or it would take a null array.
	/// </summary>
	public static clShopDefs.stCategory cSHOP_CATEGORY_CHARACTERS_DEF = new clShopDefs.stCategory
																					(	
																						cSHOP_CATEGORY_CHARACTERS, // id
																						"Characters", // name
																						string.Empty, // sub name
																						string.Empty, // fun description
																						ref cSHOP_CATEGORY_CHARACTERS_PRODUCTS_DEF
																					);

	
}
