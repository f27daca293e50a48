using UnityEngine;
using System.IO;

/// <summary>
/// The player's saved profile: best score, shop tokens, tutorial and quality flags, language, and
/// the shop inventory (clGameRefs.pShop), kept in one binary file.
/// </summary>
public class clProfileManager : MonoBehaviour
{
    private const string cSAVE_FILE_NAME = "/profile.dat";

    /// <summary>
    /// True when a save file was found and loaded in Awake.
    /// </summary>
    public bool pDataExists;

    private int pScore;
    private int pShopTokens;
    private bool pTutorial;
    private bool pHighQuality;
    private int pLanguage;

    private string mGetSavePath()
    {
        return Application.persistentDataPath + cSAVE_FILE_NAME;
    }

    void Awake()
    {
        clGameRefs.pShop = new clShop();

        // Defaults of a new profile: the first play runs the tutorial.
        pScore = 0;
        pShopTokens = 0;
        pTutorial = true;
        pHighQuality = true;
        pLanguage = clGameData.cLANGUAGE_IDX_EN;
        pDataExists = false;

        string lPath = mGetSavePath();
        if (File.Exists(lPath))
        {
            pDataExists = true;

            // Same order as mSaveData writes.
            BinaryReader lReader = new BinaryReader(File.OpenRead(lPath));
            pScore = lReader.ReadInt32();
            pShopTokens = lReader.ReadInt32();
            pTutorial = lReader.ReadBoolean();
            pHighQuality = lReader.ReadBoolean();
            pLanguage = lReader.ReadInt32();
            clGameRefs.pShop.mLoadData(ref lReader);
            lReader.Close();
        }
    }

    public void mSaveData()
    {
        Directory.CreateDirectory(Application.persistentDataPath);

        BinaryWriter lWriter = new BinaryWriter(File.Open(mGetSavePath(), FileMode.Create));
        lWriter.Write(pScore);
        lWriter.Write(pShopTokens);
        lWriter.Write(pTutorial);
        lWriter.Write(pHighQuality);
        lWriter.Write(pLanguage);
        clGameRefs.pShop.mSaveData(ref lWriter);
        lWriter.Close();
    }

    public int mGetScore()
    {
        return pScore;
    }

    /// <summary>
    /// Keeps the best score: a lower one does not replace it.
    /// </summary>
    public void mSetScore(int aScore)
    {
        if (aScore > pScore)
        {
            pScore = aScore;
        }
    }

    public int mGetShopTokens()
    {
        return pShopTokens;
    }

    /// <summary>
    /// aTokens may be negative: the shop takes prices with it.
    /// </summary>
    public void mAddShopTokens(int aTokens)
    {
        pShopTokens += aTokens;
    }

    public bool mGetTutorial()
    {
        return pTutorial;
    }

    public void mSetTutorial(bool aTutorial)
    {
        pTutorial = aTutorial;
    }

    public bool mGetHighQuality()
    {
        return pHighQuality;
    }

    public void mSetHighQuality(bool aHighQuality)
    {
        pHighQuality = aHighQuality;
    }

    public int mGetPrefsLanguage()
    {
        return pLanguage;
    }

    public void mSetPrefsLanguage(int aLanguage)
    {
        pLanguage = aLanguage;
    }

    /// <summary>
    /// True once the no-ads product of the characters category is owned.
    /// </summary>
    public bool mGetNoAds()
    {
        return clGameRefs.pShop.mGetProductStock(clShopDefs.cSHOP_CATEGORY_CHARACTERS, clCategoryCharactersDefs.cSHOP_PRODUCT_NO_ADS) > 0;
    }
}
