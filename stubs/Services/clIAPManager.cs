// Stand-in for the app store (no store is to be had here): it answers every purchase and restore as unpaid, unless a test has marked the SKU paid.
using System.Collections.Generic;
using UnityEngine;

public class clIAPManager : MonoBehaviour
{
    public const string cPRODUCT_NOADS = "noads";

    /// <summary>
    /// Callback results: 1 paid (or restored), 2 failed.
    /// </summary>
    private const int cRESULT_OK = 1;
    private const int cRESULT_FAILED = 2;

    private HashSet<string> pPaidSkus = new HashSet<string>();

    /// <summary>
    /// For tests only: the store takes payment for aSku from now on.
    /// </summary>
    public void mMarkPaidForTest(string aSku)
    {
        pPaidSkus.Add(aSku);
    }

    public void mPurchaseProduct(string aSku, System.Action<int, string> aCallback)
    {
        if (pPaidSkus.Contains(aSku))
        {
            mGrantProduct(aSku);
            clGameRefs.pProfileManager.mSaveData();
            Debug.Log("[store stand-in] purchase of " + aSku + ": paid");
            aCallback(cRESULT_OK, aSku);
        }
        else
        {
            Debug.Log("[store stand-in] purchase of " + aSku + ": not paid");
            aCallback(cRESULT_FAILED, aSku);
        }
    }

    public void mRestoreTransactions(System.Action<int, string> aCallback)
    {
        if (pPaidSkus.Count == 0)
        {
            Debug.Log("[store stand-in] restore: nothing to restore");
            aCallback(cRESULT_FAILED, string.Empty);
            return;
        }

        foreach (string lSku in pPaidSkus)
        {
            mGrantProduct(lSku);
        }
        clGameRefs.pProfileManager.mSaveData();
        Debug.Log("[store stand-in] restore: " + string.Join(", ", pPaidSkus) + " restored");
        aCallback(cRESULT_OK, string.Empty);
    }

    /// <summary>
    /// Grants the shop product whose SKU is aSku, looked up in the category definitions.
    /// </summary>
    private void mGrantProduct(string aSku)
    {
        clShopDefs.stProduct[][] lCategories =
        {
            clCategoryConsumablesDefs.cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF,
            clCategoryCharactersDefs.cSHOP_CATEGORY_CHARACTERS_PRODUCTS_DEF,
            clCategoryCoinsDefs.cSHOP_CATEGORY_COINS_PRODUCTS_DEF
        };
        foreach (clShopDefs.stProduct[] lProducts in lCategories)
        {
            foreach (clShopDefs.stProduct lProduct in lProducts)
            {
                if (lProduct.pSKU == aSku)
                {
                    clGameRefs.pShop.mBuyProduct(lProduct.pCategory, lProduct.pID);
                    return;
                }
            }
        }
    }
}
