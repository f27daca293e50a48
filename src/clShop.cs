/*
 * Keeps the player's shop inventory as a fixed grid of 12 categories by 64 products, each with a
 * level and a stock count, seeded with starting items by the constructor. The grid is saved and
 * loaded as a flat run of Int32 pairs in one fixed order. Catalog data such as names, prices and
 * SKUs is not stored here. Those queries switch on the category and read the matching
 * clCategory*Defs table by product index, and mBuyProduct applies a purchase to stock or, for
 * coins, to profile tokens.
 */
using UnityEngine;
using System.IO;

public class clShop
{
	//-------------------------------------------------------
	public struct stShop
	{
		/// <summary>
		/// Structs sit inline in these arrays, so every write indexes through
		/// pShop.pCategories[i].pProducts[j]. Changing a copy held in a local would leave the
		/// stored value untouched.
		/// </summary>
		public stCategory[] pCategories;
	}
	public struct stCategory
	{
		public int pID;
		public stProduct[] pProducts;
	}
	public struct stProduct
	{
		public int pID;
		public int pLevel;
		public int pStock;
	}
	//-------------------------------------------------------
	public const int cSHOP_CATEGORY_COUNT= 12;
	/// <summary>
	/// Both counts fix the save layout: 12 × 64 = 768 products at two Int32 each is 1536 values, or
	/// 6144 bytes. Data written with different counts reads out of step.
	/// </summary>
	public const int cSHOP_PRODUCT_COUNT = 64;
	//-------------------------------------------------------
	private stShop pShop;
	//-------------------------------------------------------
	public clShop()
	{
		// Every category gets its own zeroed product array, with IDs equal to indexes, before the
		// defaults below are applied.
		pShop.pCategories		= new stCategory[cSHOP_CATEGORY_COUNT];
		for (int i=0; i<cSHOP_CATEGORY_COUNT; i++)
		{
			pShop.pCategories[i].pID	= i;
			pShop.pCategories[i].pProducts	= new stProduct[cSHOP_PRODUCT_COUNT];
			for (int j=0; j<cSHOP_PRODUCT_COUNT; j++)
			{
				pShop.pCategories[i].pProducts[j].pID			= j;
				pShop.pCategories[i].pProducts[j].pLevel		= 0;
				pShop.pCategories[i].pProducts[j].pStock		= 0;
			}
		}
		// setup defaults
		// 3 free characters
		pShop.pCategories[clShopDefs.cSHOP_CATEGORY_CHARACTERS].pProducts[clCategoryCharactersDefs.cSHOP_PRODUCT_PISTOL].pStock	= 1;
		pShop.pCategories[clShopDefs.cSHOP_CATEGORY_CHARACTERS].pProducts[clCategoryCharactersDefs.cSHOP_PRODUCT_SHOTGUN].pStock	= 1;
		pShop.pCategories[clShopDefs.cSHOP_CATEGORY_CHARACTERS].pProducts[clCategoryCharactersDefs.cSHOP_PRODUCT_ASSAULT_RIFLE_1].pStock	= 1;
		// starting consumables
		pShop.pCategories[clShopDefs.cSHOP_CATEGORY_CONSUMABLES].pProducts[clCategoryConsumablesDefs.cSHOP_PRODUCT_PISTOL_AMMO].pStock	= 12;
		// Consumables start with counts rather than ownership flags. A successful mLoadData
		// replaces all of these.
		pShop.pCategories[clShopDefs.cSHOP_CATEGORY_CONSUMABLES].pProducts[clCategoryConsumablesDefs.cSHOP_PRODUCT_SHOTGUN_AMMO].pStock	= 4;
		pShop.pCategories[clShopDefs.cSHOP_CATEGORY_CONSUMABLES].pProducts[clCategoryConsumablesDefs.cSHOP_PRODUCT_MACHINEGUN_AMMO].pStock	= 50;
		pShop.pCategories[clShopDefs.cSHOP_CATEGORY_CONSUMABLES].pProducts[clCategoryConsumablesDefs.cSHOP_PRODUCT_GRENADES_AMMO].pStock	= 2;
		pShop.pCategories[clShopDefs.cSHOP_CATEGORY_CONSUMABLES].pProducts[clCategoryConsumablesDefs.cSHOP_PRODUCT_CROWBAR].pStock	= 2;
		pShop.pCategories[clShopDefs.cSHOP_CATEGORY_CONSUMABLES].pProducts[cSHOP_CATEGORY_COUNT].pStock = 0;
	}
	//-------------------------------------------------------
	public void mLoadData(ref BinaryReader aBR)
	{
		// A null reader leaves the constructor defaults in place. Reads must match mSaveData
		// exactly: category-major, product-minor, level then stock. A stream shorter than 6144
		// bytes makes ReadInt32 throw EndOfStreamException partway, with earlier entries already
		// overwritten.
		if (aBR != null)
		{
			for (int i=0; i<cSHOP_CATEGORY_COUNT; i++)
			{
				for (int j=0; j<cSHOP_PRODUCT_COUNT; j++)
				{
					pShop.pCategories[i].pProducts[j].pLevel	= aBR.ReadInt32();
					pShop.pCategories[i].pProducts[j].pStock	= aBR.ReadInt32();
				}
			}
		}
	}
	//-------------------------------------------------------
	public void mSaveData(ref BinaryWriter aBW)
	{
		// A null writer writes nothing. The stream is neither opened nor closed here, so the
		// caller owns it.
		if (aBW != null)
		{
			for (int i=0; i<cSHOP_CATEGORY_COUNT; i++)
			{
				for (int j=0; j<cSHOP_PRODUCT_COUNT; j++)
				{
					aBW.Write(pShop.pCategories[i].pProducts[j].pLevel);
					aBW.Write(pShop.pCategories[i].pProducts[j].pStock);
				}
			}
		}
	}
	//-------------------------------------------------------
	public int mGetProductLevel(int aCategory, int aProduct)
	{
		// Only upper bounds are checked. An index at or past its count returns -1 instead of a
		// value.
		if ((aCategory < cSHOP_CATEGORY_COUNT) && (aProduct < cSHOP_PRODUCT_COUNT))
		{
			return pShop.pCategories[aCategory].pProducts[aProduct].pLevel;
		}
		return -1;
	}
	//-------------------------------------------------------
	public int mGetProductStock(int aCategory, int aProduct)
	{
		if ((aCategory < cSHOP_CATEGORY_COUNT) && (aProduct < cSHOP_PRODUCT_COUNT))
		{
			return pShop.pCategories[aCategory].pProducts[aProduct].pStock;
		}
		return -1;
	}
	//-------------------------------------------------------
	public void mSetProductStock(int aCategory, int aProduct, int aStock)
	{
		// Out-of-range indexes are ignored silently. aStock is stored as given, without the 0
		// floor or 999 cap of the decrement and increment methods.
		if ((aCategory < cSHOP_CATEGORY_COUNT) && (aProduct < cSHOP_PRODUCT_COUNT))
		{
			pShop.pCategories[aCategory].pProducts[aProduct].pStock = aStock;
		}
	}
	//-------------------------------------------------------
	public void mDecProductStock(int aCategory, int aProduct)
	{
		if ((aCategory < cSHOP_CATEGORY_COUNT) && (aProduct < cSHOP_PRODUCT_COUNT))
		{
			// Stock never drops below 0 here: 1 becomes 0, and 0 stays 0.
			if (pShop.pCategories[aCategory].pProducts[aProduct].pStock > 0)
			{
				pShop.pCategories[aCategory].pProducts[aProduct].pStock--;
			}
		}
	}
	//-------------------------------------------------------
	public void mIncProductStock(int aCategory, int aProduct)
	{
		if ((aCategory < cSHOP_CATEGORY_COUNT) && (aProduct < cSHOP_PRODUCT_COUNT))
		{
			// Caps at 999: 998 becomes 999, and 999 stays. mSetProductStock and mBuyProduct skip
			// this cap.
			if (pShop.pCategories[aCategory].pProducts[aProduct].pStock < 999)
			{
				pShop.pCategories[aCategory].pProducts[aProduct].pStock++;
			}
		}
	}
	//-------------------------------------------------------
	public bool mIsProductAvailable(int aCategory, int aProduct)
	{
		// Consumables and coins are always offered. A character is offered only while its stock is
		// 0; once bought it is set to 1, and the break falls through to false. Any other category
		// also returns false.
		switch (aCategory)
		{
		case clShopDefs.cSHOP_CATEGORY_CONSUMABLES:
			return true;
		case clShopDefs.cSHOP_CATEGORY_CHARACTERS :
			if (pShop.pCategories[aCategory].pProducts[aProduct].pStock == 0)
			{
				return true;
			}
			break;
		case clShopDefs.cSHOP_CATEGORY_COINS      :
			return true;
		}
		return false;
	}
	//-------------------------------------------------------
	public bool mProductHaveStock(int aCategory)
	{
		// The answer depends on the category alone: true for consumables and coins, false for
		// characters and any other value.
		switch (aCategory)
		{
		case clShopDefs.cSHOP_CATEGORY_CONSUMABLES:
			return true;
		case clShopDefs.cSHOP_CATEGORY_CHARACTERS :
			return	false;
		case clShopDefs.cSHOP_CATEGORY_COINS      :
			return true;
		}
		return false;
	}
	//-------------------------------------------------------
	public string mGetProductName(int aCategory, int aProduct)
	{
		// Each lookup indexes the category's definition array by product number. An unknown
		// category returns an empty string.
		switch (aCategory)
		{
		case clShopDefs.cSHOP_CATEGORY_CONSUMABLES: return clCategoryConsumablesDefs.cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF[aProduct].pName;
		case clShopDefs.cSHOP_CATEGORY_CHARACTERS : return clCategoryCharactersDefs.cSHOP_CATEGORY_CHARACTERS_PRODUCTS_DEF[aProduct].pName;
		case clShopDefs.cSHOP_CATEGORY_COINS      : return clCategoryCoinsDefs.cSHOP_CATEGORY_COINS_PRODUCTS_DEF[aProduct].pName;
		}
		return string.Empty;
	}
	//-------------------------------------------------------
	public string mGetProductDescription(int aCategory, int aProduct)
	{
		// The SDescription is preferred. When it is null or empty, the FDescription is returned
		// instead.
		switch (aCategory)
		{
		case clShopDefs.cSHOP_CATEGORY_CONSUMABLES:
			{
				string lSDesc	= clCategoryConsumablesDefs.cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF[aProduct].pSDescription;
				string lFDesc	= clCategoryConsumablesDefs.cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF[aProduct].pFDescription;
				return	((lSDesc == null) || (lSDesc.Length == 0)) ? lFDesc : lSDesc;
			}
		case clShopDefs.cSHOP_CATEGORY_CHARACTERS :
			{
				string lSDesc	= clCategoryCharactersDefs.cSHOP_CATEGORY_CHARACTERS_PRODUCTS_DEF[aProduct].pSDescription;
				string lFDesc	= clCategoryCharactersDefs.cSHOP_CATEGORY_CHARACTERS_PRODUCTS_DEF[aProduct].pFDescription;
				return	((lSDesc == null) || (lSDesc.Length == 0)) ? lFDesc : lSDesc;
			}
		case clShopDefs.cSHOP_CATEGORY_COINS      :
			{
				string lSDesc	= clCategoryCoinsDefs.cSHOP_CATEGORY_COINS_PRODUCTS_DEF[aProduct].pSDescription;
				string lFDesc	= clCategoryCoinsDefs.cSHOP_CATEGORY_COINS_PRODUCTS_DEF[aProduct].pFDescription;
				return	((lSDesc == null) || (lSDesc.Length == 0)) ? lFDesc : lSDesc;
			}
		}
		return string.Empty;
	}
	//-------------------------------------------------------
	public int mGetProductMonetize(int aCategory, int aProduct)
	{
		// Unknown categories return -1, which equals neither cSHOP_PRODUCT_MONETIZE_COINS (0) nor
		// cSHOP_PRODUCT_MONETIZE_MONEY (1).
		switch (aCategory)
		{
		case clShopDefs.cSHOP_CATEGORY_CONSUMABLES: return clCategoryConsumablesDefs.cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF[aProduct].pMonetize;
		case clShopDefs.cSHOP_CATEGORY_CHARACTERS : return clCategoryCharactersDefs.cSHOP_CATEGORY_CHARACTERS_PRODUCTS_DEF[aProduct].pMonetize;
		case clShopDefs.cSHOP_CATEGORY_COINS      : return clCategoryCoinsDefs.cSHOP_CATEGORY_COINS_PRODUCTS_DEF[aProduct].pMonetize;
		}
		return -1;
	}
	//-------------------------------------------------------
	public string mGetProductSKU(int aCategory, int aProduct)
	{
		switch (aCategory)
		{
		case clShopDefs.cSHOP_CATEGORY_CONSUMABLES: return clCategoryConsumablesDefs.cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF[aProduct].pSKU;
		case clShopDefs.cSHOP_CATEGORY_CHARACTERS : return clCategoryCharactersDefs.cSHOP_CATEGORY_CHARACTERS_PRODUCTS_DEF[aProduct].pSKU;
		case clShopDefs.cSHOP_CATEGORY_COINS      : return clCategoryCoinsDefs.cSHOP_CATEGORY_COINS_PRODUCTS_DEF[aProduct].pSKU;
		}
		return string.Empty;
	}
	//-------------------------------------------------------
	public int mGetProductPrice(int aCategory, int aProduct)
	{
		// An unknown category yields 0, not the -1 used by the monetize and stock getters.
		switch (aCategory)
		{
		case clShopDefs.cSHOP_CATEGORY_CONSUMABLES: return clCategoryConsumablesDefs.cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF[aProduct].pPrice;
		case clShopDefs.cSHOP_CATEGORY_CHARACTERS : return clCategoryCharactersDefs.cSHOP_CATEGORY_CHARACTERS_PRODUCTS_DEF[aProduct].pPrice;
		case clShopDefs.cSHOP_CATEGORY_COINS      : return clCategoryCoinsDefs.cSHOP_CATEGORY_COINS_PRODUCTS_DEF[aProduct].pPrice;
		}
		return 0;
	}
	//-------------------------------------------------------
	public string mGetProductImage(int aCategory, int aProduct)
	{
		switch (aCategory)
		{
		case clShopDefs.cSHOP_CATEGORY_CONSUMABLES: return clCategoryConsumablesDefs.cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF[aProduct].pImage;
		case clShopDefs.cSHOP_CATEGORY_CHARACTERS : return clCategoryCharactersDefs.cSHOP_CATEGORY_CHARACTERS_PRODUCTS_DEF[aProduct].pImage;
		case clShopDefs.cSHOP_CATEGORY_COINS      : return clCategoryCoinsDefs.cSHOP_CATEGORY_COINS_PRODUCTS_DEF[aProduct].pImage;
		}
		return string.Empty;
	}
	//-------------------------------------------------------
	public void mBuyProduct(int aCategory, int aProduct)
	{
		// No price is checked or charged here; only the purchase's effect is applied. Consumables
		// add the product's pQuantity to stock, so 12 plus a quantity of 10 gives 22. Characters
		// are set to 1, so buying one again does not stack. Coins leave shop stock alone and add
		// pQuantity tokens to the profile manager.
		switch (aCategory)
		{
		case clShopDefs.cSHOP_CATEGORY_CONSUMABLES: pShop.pCategories[aCategory].pProducts[aProduct].pStock += clCategoryConsumablesDefs.cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF[aProduct].pQuantity; break;
		case clShopDefs.cSHOP_CATEGORY_CHARACTERS : pShop.pCategories[aCategory].pProducts[aProduct].pStock = 1; break;
		case clShopDefs.cSHOP_CATEGORY_COINS      :
			clGameRefs.pProfileManager.mAddShopTokens(clCategoryCoinsDefs.cSHOP_CATEGORY_COINS_PRODUCTS_DEF[aProduct].pQuantity);
			// Only the coins branch calls a save. The other branches change memory only in this
			// method.
			clGameRefs.pProfileManager.mSaveData();
			break;
		}
	}
	//-------------------------------------------------------
}
