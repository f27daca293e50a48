/*
 * Static shop catalogue data for category id 2, named "Coins", holding four money-currency
 * products whose amount is a number of coins. Each product is a static field, the four fields are
 * passed through the stProduct ref constructor to fill an array, and the array is handed by ref to
 * the category. All of this happens during static initialization, in textual order.
 */
using UnityEngine;

public class clCategoryCoinsDefs
{
	private const int cSHOP_CATEGORY_COINS 						= 2;
	private const int cSHOP_PRODUCT_MONETIZE_MONEY 				= 1;
	
	/// <summary>
	/// Ids 0 to 3 match the order of the array below. For example, cSHOP_PRODUCT_COINS_C is 2 and
	/// Coins_C is the third entry.
	/// </summary>
	public const int cSHOP_PRODUCT_COINS_A 						= 0;
	public const int cSHOP_PRODUCT_COINS_B 						= 1;
	public const int cSHOP_PRODUCT_COINS_C 						= 2;
	public const int cSHOP_PRODUCT_COINS_D 						= 3;
	
	public clCategoryCoinsDefs()
	{
	
	}
	
	

	/// <summary>
	/// The amount argument and the number in the name are separate values, so changing 30000 also
	/// means changing the "30,000 Coins" text to match.
	/// </summary>
	public static clShopDefs.stProduct cSHOP_PRODUCT_COINS_A_DEF =
		new clShopDefs.stProduct(  cSHOP_CATEGORY_COINS, 											// category
								  cSHOP_PRODUCT_COINS_A, 											// id
								   "Coins_A", 													// sku
								  "30,000 Coins",													// name
								  "Highscore chaser",											// subname
								  string.Empty,												// description
								  "MM_SH_Coins_A",	// image
								  30000, 									// amount
								  cSHOP_PRODUCT_MONETIZE_MONEY, 												// currency
								  0 																			// price
								);
	
	public static clShopDefs.stProduct cSHOP_PRODUCT_COINS_B_DEF =
		new clShopDefs.stProduct( 	cSHOP_CATEGORY_COINS, 										// category
								  	cSHOP_PRODUCT_COINS_B, 										// id
								   	"Coins_B", 													// sku
								  	"100,000 Coins",												// name
								  	"I like weapons",											// subname
								  	string.Empty,												// description
								  	"MM_SH_Coins_B",	// image
								  	100000, 									// amount
								  	cSHOP_PRODUCT_MONETIZE_MONEY, 												// currency
								  	0 																			// price
								);	
	
	public static clShopDefs.stProduct cSHOP_PRODUCT_COINS_C_DEF =
		new clShopDefs.stProduct(  cSHOP_CATEGORY_COINS, 											// category
								  cSHOP_PRODUCT_COINS_C, 										// id
								   "Coins_C", 													// sku
								  "500,000 Coins",													// name
								  "No one can\nstop me now!",											// subname
								string.Empty,												// description
								  "MM_SH_Coins_C",	// image
								  500000, 									// amount
								  cSHOP_PRODUCT_MONETIZE_MONEY, 												// currency
								  0 																			// price
								);
							
	
	
	/// <summary>
	/// The largest pack, with an amount of 1500000, which is fifty times pack A's 30000.
	/// </summary>
	public static clShopDefs.stProduct cSHOP_PRODUCT_COINS_D_DEF =
		new clShopDefs.stProduct(  cSHOP_CATEGORY_COINS, 											// category
								  cSHOP_PRODUCT_COINS_D, 										// id
								   "Coins_D", 													// sku
								  "1,500,000 Coins",												// name
								  "I want everything!!!",											// subname
								  string.Empty,												// description
								  "MM_SH_Coins_D",	// image
								  1500000, 									// amount
								  cSHOP_PRODUCT_MONETIZE_MONEY, 												// currency
								  0 																			// price
								);


	
	
	/// <summary>
	/// This array has to follow the four product fields, because it reads them while static fields
	/// are still being assigned in order.
	/// </summary>
	public static clShopDefs.stProduct[] cSHOP_CATEGORY_COINS_PRODUCTS_DEF =
	{
		 new clShopDefs.stProduct(ref cSHOP_PRODUCT_COINS_A_DEF)
		,new clShopDefs.stProduct(ref cSHOP_PRODUCT_COINS_B_DEF)
		,new clShopDefs.stProduct(ref cSHOP_PRODUCT_COINS_C_DEF)
		,new clShopDefs.stProduct(ref cSHOP_PRODUCT_COINS_D_DEF)
	};

	/// <summary>
	/// Built after cSHOP_CATEGORY_COINS_PRODUCTS_DEF is assigned, because static initializers run
	/// in textual order.
	/// </summary>
	public static clShopDefs.stCategory cSHOP_CATEGORY_COINS_DEF = new clShopDefs.stCategory
																					(	
																						cSHOP_CATEGORY_COINS, // id
																						"Coins", // name
																						string.Empty, // sub name
																						string.Empty, // fun description
																						ref cSHOP_CATEGORY_COINS_PRODUCTS_DEF
																					);

	
}
