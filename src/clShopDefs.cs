/*
 * Defines the shop's shared constants and catalog types: category IDs, monetize kinds, and structs
 * describing a shop, its categories and their products. cSHOP_DEF gathers the three category
 * definitions from the clCategory*Defs classes into one value when the class is first used.
 */
using UnityEngine;

public class clShopDefs
{
	//-------------------------------------------------------
	public const int cSHOP_CATEGORY_NULL		= -1;
	/// <summary>
	/// IDs 0 to 2 serve both as switch labels and as indexes into clShop's category array, so they
	/// must stay below clShop.cSHOP_CATEGORY_COUNT (12). -1 is not a valid index.
	/// </summary>
	public const int cSHOP_CATEGORY_CONSUMABLES	= 0;
	public const int cSHOP_CATEGORY_CHARACTERS	= 1;
	public const int cSHOP_CATEGORY_COINS		= 2;
	//-------------------------------------------------------
	public const int cSHOP_PRODUCT_MONETIZE_COINS	= 0;
	public const int cSHOP_PRODUCT_MONETIZE_MONEY	= 1;
	//-------------------------------------------------------
	//-------------------------------------------------------
	public struct stShop
	{
		public stCategory pConsumables;
		public stCategory pCharacters;
		public stCategory pCoins;
		public stShop(ref stCategory aConsumables, ref stCategory aCharacters, ref stCategory aCoins)
		{
			// Assigning a struct copies its fields, so later reassignment of the source variables
			// is not seen here. pProducts is an array reference, though, and stays shared with the
			// source.
			pConsumables	= aConsumables;
			pCharacters		= aCharacters;
			pCoins			= aCoins;
		}
	}
	//-------------------------------------------------------
	public struct stCategory
	{
		public int pID;
		public string pName;
		public string pDescription;
		public string pImage;
		public stProduct[] pProducts;
		public stCategory(int aID, string aName, string aDescription, string aImage, ref stProduct[] aProducts)
		{
			pID				= aID;
			pName			= aName;
			pDescription	= aDescription;
			pImage			= aImage;
			pProducts		= aProducts;
		}
	}
	//-------------------------------------------------------
	public struct stProduct
	{
		public int pCategory;
		public int pID;
		public string pSKU;
		public string pName;
		public string pFDescription;
		public string pSDescription;
		public string pImage;
		public int pQuantity;
		public int pMonetize;
		public int pPrice;
		public stProduct(int aCategory, int aID, string aSKU, string aName, string aFDescription, string aSDescription, string aImage, int aQuantity, int aMonetize, int aPrice)
		{
			pCategory		= aCategory;
			pID				= aID;
			pSKU			= aSKU;
			pName			= aName;
			pFDescription	= aFDescription;
			pSDescription	= aSDescription;
			pImage			= aImage;
			pQuantity		= aQuantity;
			pMonetize		= aMonetize;
			pPrice			= aPrice;
		}
		public stProduct(ref stProduct aProduct)
		{
			// Assigning to this copies every field of aProduct in one step.
			this = aProduct;
		}
	}
	//-------------------------------------------------------
	public static stShop cSHOP_DEF = new stShop(ref clCategoryConsumablesDefs.cSHOP_CATEGORY_CONSUMABLES_DEF,
												ref clCategoryCharactersDefs.cSHOP_CATEGORY_CHARACTERS_DEF,
												ref clCategoryCoinsDefs.cSHOP_CATEGORY_COINS_DEF);
	//-------------------------------------------------------
}
