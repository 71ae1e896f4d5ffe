/*
 * Unlocks achievements through AdsManager.mee when game events hit fixed values: star totals of
 * exactly 50 or 100, a flight-purchase number of 2 or 5, an all-ones unlocked-flights string, and
 * level numbers 5 to 25 in steps of 5. OnEnable and OnDisable keep the static _instance pointing
 * at a live component so other scripts can reach the check methods. Start repeats the all-flights
 * check once.
 */
using UnityEngine;






public class Achivements : MonoBehaviour
{
    public static Achivements _instance;

    /// <summary>
    /// Only the first enabled instance claims _instance. A second one enabled while it is set
    /// leaves it unchanged.
    /// </summary>
    void OnEnable()
    {
        if(_instance==null)
        {
            _instance = this;
        }
    }


    /// <summary>
    /// Any instance being disabled clears _instance, even if another instance is the one stored
    /// there.
    /// </summary>
    void OnDisable()
    {
        if(_instance!=null)
        {
            _instance = null;
        }
    }


    void Start()
    {
        if(StaticVariables.unlockedFlights == "1_1_1_1_1_1_1_1_1_1_" &&AdsManager.mee!=null)
        {
            AdsManager.mee.UnlockAchivement(GSConfig.ACH_5);
        }
    }


   public void CheckStarCollectingAchivement()
    {
       // These are equality tests, so the achievement fires only when the total is exactly 50 or
       // 100 at the moment of the call.
       if(StaticVariables.totalcollectedStarsIngame == 50)
       {
           AdsManager.mee.UnlockAchivement(GSConfig.ACH_1);
       }

       if (StaticVariables.totalcollectedStarsIngame == 100)
       {
           AdsManager.mee.UnlockAchivement(GSConfig.ACH_2);
       }

    }

   public void OnPurchaseOfFlights(int number)
    {
       if(number == 2)
       {

           AdsManager.mee.UnlockAchivement(GSConfig.ACH_3);

       }
       if(number == 5)
       {

         

           AdsManager.mee.UnlockAchivement(GSConfig.ACH_4);
       }

       if (StaticVariables.unlockedFlights == "1_1_1_1_1_1_1_1_1_1_")
       {

           AdsManager.mee.UnlockAchivement(GSConfig.ACH_5);
       }

    }


    public void OnLevelComplete(int number)
    {
        if (number == 5)
        {
            AdsManager.mee.UnlockAchivement(GSConfig.ACH_6);
        }

        if (number == 10)
        {
            AdsManager.mee.UnlockAchivement(GSConfig.ACH_7);
        }
        if (number == 15)
        {
            AdsManager.mee.UnlockAchivement(GSConfig.ACH_8);
        }
        if (number == 20)
        {
            AdsManager.mee.UnlockAchivement(GSConfig.ACH_9);
        }
        if (number == 25)
        {
            AdsManager.mee.UnlockAchivement(GSConfig.ACH_10);
        }
    }
}
