using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shop: a carousel with one block per product on sale (consumables, characters, coins), the
/// token count, and a buy button for the centred product.
/// </summary>
public class clSubShop : clSubMenu{

	public clMenuPositionComponent pMainPivot;

	public TextMesh txtTitle;

	public TextMesh txtTokens;

	public clSwipeControl swipeControl;

	// The product of one carousel block; pStock is null where the category has no stock.
	private struct stBlockProduct
	{
		public int pCategory;
		public int pProduct;
		public TextMesh pStock;
	}

	// By block index.
	private List<stBlockProduct> pBlockProducts = new List<stBlockProduct>();

	void Start()
	{
		mAppendCategory(clShopDefs.cSHOP_CATEGORY_CONSUMABLES, clCategoryConsumablesDefs.cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF.Length);
		mAppendCategory(clShopDefs.cSHOP_CATEGORY_CHARACTERS, clCategoryCharactersDefs.cSHOP_CATEGORY_CHARACTERS_PRODUCTS_DEF.Length);
		mAppendCategory(clShopDefs.cSHOP_CATEGORY_COINS, clCategoryCoinsDefs.cSHOP_CATEGORY_COINS_PRODUCTS_DEF.Length);

		mRefresh();
	}

	private void mAppendCategory(int aCategory, int aProductCount)
	{
		for (int i = 0; i < aProductCount; i++)
		{
			if (!clGameRefs.pShop.mIsProductAvailable(aCategory, i))
				continue;

			clSwipeControlBlock lBlock = swipeControl.AppendBlock();

			// Name above the block's centre, stock on it, price below: all inside the block.
			float lRow = lBlock.blockSize.y / 3f;

			mAddText(lBlock, "Name", lRow).text = clGameRefs.pShop.mGetProductName(aCategory, i);

			TextMesh lPrice = mAddText(lBlock, "Price", -lRow);
			if (clGameRefs.pShop.mGetProductMonetize(aCategory, i) == clShopDefs.cSHOP_PRODUCT_MONETIZE_COINS)
				lPrice.text = clGameRefs.pShop.mGetProductPrice(aCategory, i) + " coins";
			else
				lPrice.text = "store";

			stBlockProduct lBlockProduct;
			lBlockProduct.pCategory = aCategory;
			lBlockProduct.pProduct = i;
			lBlockProduct.pStock = clGameRefs.pShop.mProductHaveStock(aCategory) ? mAddText(lBlock, "Stock", 0f) : null;
			pBlockProducts.Add(lBlockProduct);
		}
	}

	private TextMesh mAddText(clSwipeControlBlock aBlock, string aName, float aY)
	{
		GameObject lObject = new GameObject(aName);
		lObject.transform.parent = aBlock.transform;
		lObject.transform.localPosition = new Vector3(0f, aY, 0f);
		return lObject.AddComponent<TextMesh>();
	}

	/// <summary>
	/// Title, token count and every block's stock.
	/// </summary>
	private void mRefresh()
	{
		txtTitle.text = clLocStrings.cLST_SUB_SHOP_TITLE[clGameData.pLocalization.pLanguageIdx];
		txtTokens.text = clGameRefs.pProfileManager.mGetShopTokens().ToString();

		for (int i = 0; i < pBlockProducts.Count; i++)
		{
			if (pBlockProducts[i].pStock != null)
				pBlockProducts[i].pStock.text = "x" + clGameRefs.pShop.mGetProductStock(pBlockProducts[i].pCategory, pBlockProducts[i].pProduct);
		}
	}

	public override void SpringInComponents()
	{
		mRefresh();

		// Spring Main Pivot
		pMainPivot.SpringToShowingPosition();
	}

	// Called right after the Scene Elements are sprung out off the screen
	public override void SpringOutComponents()
	{
		// Spring Main Pivot
		pMainPivot.SpringToHiddenPosition();
	}

	public override void RegisterObservers()
	{
		base.RegisterObservers();

		//Notification Center Register Events Notification
		clNotificationCenter.AddObserver(this, "NTF_BUY_BTN");
		clNotificationCenter.AddObserver(this, "NTF_BACK_BTN_PRESSED");
	}

	public override void UnRegisterObservers()
	{
		base.UnRegisterObservers();

		//Notification Center UnRegister Events Notification
		clNotificationCenter.RemoveObserver(this, "NTF_BUY_BTN");
		clNotificationCenter.RemoveObserver(this, "NTF_BACK_BTN_PRESSED");
	}

	public void NTF_BACK_BTN_PRESSED()
	{
		clMenuManager.GetInstance().RequestMenuIndex(0);
	}

	/// <summary>
	/// Buys the centred product: with tokens when it is priced in coins, through the store when it
	/// is priced in money.
	/// </summary>
	public void NTF_BUY_BTN()
	{
		int lCategory = pBlockProducts[swipeControl.GetActiveIndex()].pCategory;
		int lProduct = pBlockProducts[swipeControl.GetActiveIndex()].pProduct;

		if (clGameRefs.pShop.mGetProductMonetize(lCategory, lProduct) == clShopDefs.cSHOP_PRODUCT_MONETIZE_COINS)
		{
			int lPrice = clGameRefs.pShop.mGetProductPrice(lCategory, lProduct);
			if (clGameRefs.pProfileManager.mGetShopTokens() >= lPrice)
			{
				clGameRefs.pProfileManager.mAddShopTokens(-lPrice);
				clGameRefs.pShop.mBuyProduct(lCategory, lProduct);
				clGameRefs.pProfileManager.mSaveData();
				mRefresh();
			}
			else
			{
				clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK(0, clLocStrings.cLST_POPUP_TITLE_NOT_ENOUGH_STARS[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_MSG_COLLECT_SOME_MORE_START_TRY_AGAIN[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_BTN_OK[clGameData.pLocalization.pLanguageIdx], string.Empty, true);
			}
			return;
		}

		// With no connection, the check shows its own popup, and no purchase is started.
		if (clSubMain.VerifyInternetWithFeedbackPopup() == false)
		{
			return;
		}

		clGameRefs.pIAPManager.mPurchaseProduct(clGameRefs.pShop.mGetProductSKU(lCategory, lProduct), mBuyProductCallback);
	}

	/// <summary>
	/// Result 1 (paid: the store has granted the product) refreshes the texts, 2 shows a failure
	/// popup.
	/// </summary>
	void mBuyProductCallback(int aResult, string aProduct)
	{
		switch (aResult)
		{
			case 1:
				mRefresh();
				break;
			case 2:
				clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK(0, clLocStrings.cLST_POPUP_TITLE_ERROR[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_MSG_TRANSACTION_FAILED[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_BTN_OK[clGameData.pLocalization.pLanguageIdx], string.Empty, true);
				break;
		}
	}
}
