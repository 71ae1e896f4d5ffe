/*
 * Connects the game to Google Play billing through GoogleIAB and GoogleIABManager events. Start
 * initialises billing, subscribes the handlers and schedules an inventory query five seconds
 * later. The query result caches the SKU list, stores each price in PlayerPrefs under its product
 * id and consumes owned purchases. A successful purchase writes unlock data to PlayerPrefs and
 * refreshes the flight or level selection screens if they are open. It then calls consumeProduct
 * for products outside the unlock-all-levels branch. The consume callback adds coins to the saved
 * total score according to the SKU's index.
 */
using System.Collections.Generic;
using UnityEngine;

public class InAppPurchaseManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in queryInventorySucceededEvent, so it is null until the first successful inventory
    /// query.
    /// </summary>
    public static List<GoogleSkuInfo> storeProducts;
    public static string pricesArrayKey = "pricesArrayKey";
    /// <summary>
    /// Index order matters: purchaseSucceededEvent checks indices 0 and 1, and
    /// consumePurchaseSucceededEvent maps indices 4 to 7 to coin amounts. Reordering this array
    /// changes what each product grants.
    /// </summary>
    public static string[] allSkus = new string[]
    {
       "com.integer.flightpilotsimulator2016.noads",
       "com.integer.flightpilotsimulator2016.unlockallflights",
       "com.integer.flightpilotsimulator2016.unlockalllevels",
       "com.integer.flightpilotsimulator2016.unlockalllevelsandflights",

       "com.integer.flightpilotsimulator2016.stackofcoins",
       "com.integer.flightpilotsimulator2016.pileofcoins",
       "com.integer.flightpilotsimulator2016.bansofcoins",
       "com.integer.flightpilotsimulator2016.boxofcoins",
       
       
    };

    public static List<string> prices = new List<string>();
    void Start()
    {
        // Each run of Start overwrites the array stored under the pricesArrayKey string with these
        // three fixed values.
        string[] prices = new string[]{ "1","2","3" };
        PlayerPrefsX.SetStringArray("pricesArrayKey", prices); 

        string key = "your public key from the Android developer portal here";
        key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
        GoogleIAB.init(key);

        // The subscriptions are made before the delayed query so that its result reaches
        // queryInventorySucceededEvent.
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;

        // Invoke runs on scaled time, so the query fires after five game seconds and waits while
        // timeScale is zero.
        Invoke("initQueryInventory", 5);

    }


    void initQueryInventory()
    {
        GoogleIAB.queryInventory(allSkus);
    }


    void billingSupportedEvent()
    {
        Debug.Log("Renlatia billingSupportedEvent");
    }

    void billingNotSupportedEvent(string error)
    {

        Debug.Log("Renlatia billingNotSupportedEvent: " + error);
    }

    /// <summary>
    /// The product checks are separate ifs. The combined pack therefore sets both the flight string
    /// and UnlockedLevels to 25, then notifies whichever selection screen has a live _instance.
    /// </summary>
    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log("Renlatia purchased Item=" + purchase.productId);
        if (purchase.productId == allSkus[0])
        {
            // PlayerPrefs has no boolean type, so the no-ads flag is stored as the string true.
            PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
        }

        if (purchase.productId == allSkus[1])
        {
            // The ten 1_ segments are the same string Achivements compares against for its
            // all-flights achievement.
            PlayerPrefs.SetString("UnlockedFlights", "1_1_1_1_1_1_1_1_1_1_");
            print("jalteria Unlock  1");
            if (FlightSelection._instance != null)
            {
                print("jalteria Unlock  2");
                FlightSelection._instance.CheckUnlockFlight();
            }
        }

        if (purchase.productId == "com.integer.flightpilotsimulator2016.unlockalllevelsandflights")
        {
            PlayerPrefs.SetString("UnlockedFlights", "1_1_1_1_1_1_1_1_1_1_");
            PlayerPrefs.SetInt("UnlockedLevels", 25);
            if (FlightSelection._instance != null)
            {
                FlightSelection._instance.CheckUnlockFlight();
            }
            if (LevelSelctions._instance != null)
            {
                LevelSelctions._instance.CheckUnlockLevels();
            }

        }

        if (purchase.productId == "com.integer.flightpilotsimulator2016.unlockalllevels")
        {
            PlayerPrefs.SetInt("UnlockedLevels", 25);
            if (LevelSelctions._instance != null)
            {
                LevelSelctions._instance.CheckUnlockLevels();
            }
        }



        else
        {
            // The else pairs only with the unlockalllevels check above, so every other product id
            // reaches consumeProduct here.
            GoogleIAB.consumeProduct(purchase.productId);
        }
    }
    void purchaseFailedEvent(string error, int response)
    {
        Debug.Log("purchaseFailedEvent: " + error + ", response: " + response);
        // Querying again after a failure re-stores prices and consumes any purchases Google still
        // reports as owned.
        GoogleIAB.queryInventory(allSkus);
    }

    void queryInventoryFailedEvent(string error)
    {
    }



    /// <summary>
    /// Consuming each owned purchase lets Google sell it again. Each SKU's formatted price string
    /// becomes readable through PlayerPrefs.GetString with its product id.
    /// </summary>
    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        storeProducts = skus;

        foreach (GooglePurchase purchase in purchases)
        {
            Debug.Log("Renlatia found owned Item Warning..###" + purchase.productId);
            GoogleIAB.consumeProduct(purchase.productId);
        }

        foreach (GoogleSkuInfo sku1 in skus)
        {

            PlayerPrefs.SetString(sku1.productId, sku1.price);
            Debug.Log("-- Found items prices " + PlayerPrefs.GetString(sku1.productId) + " " + sku1.productId);

        }
    }

    /// <summary>
    /// Matches the consumed SKU by allSkus index: 4 adds 50000, 5 adds 100000, 6 adds 500000 and 7
    /// adds 1000000, then saves under TotalScore. For example, a total of 20000 becomes 520000
    /// after index 6. Other ids leave the score unchanged.
    /// </summary>
    void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        if (purchase.productId == allSkus[4])
        {
            StaticVariables.totalScore += 50000;
            PlayerPrefs.SetInt("TotalScore", StaticVariables.totalScore);
        }
        else if (purchase.productId == allSkus[5])
        {
            StaticVariables.totalScore += 100000;
            PlayerPrefs.SetInt("TotalScore", StaticVariables.totalScore);
        }
        else if (purchase.productId == allSkus[6])
        {
            StaticVariables.totalScore += 500000;
            PlayerPrefs.SetInt("TotalScore", StaticVariables.totalScore);
        }
        else if (purchase.productId == allSkus[7])
        {
            StaticVariables.totalScore += 1000000;
            PlayerPrefs.SetInt("TotalScore", StaticVariables.totalScore);
        }


        if (Application.loadedLevelName == "InGame")
        {

        }
        
        else  if (Application.loadedLevelName == "LevelSelection")
        {
           
           
        }
    }
 

    void consumePurchaseFailedEvent(string error)
    {
      
        Debug.Log("consumePurchaseFailedEvent: " + error);
    }





}
