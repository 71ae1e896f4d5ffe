/*
 * Holds a fixed string exposed through the read-only AndroidPublicKey property.
 */
using UnityEngine;

using UnityEngine.Advertisements;

using GooglePlayGames;
using GooglePlayGames.BasicApi;


public class GoogleMobileAdsDemoHandler : MonoBehaviour {

    public string AndroidPublicKey
    {
        get
        {

            // Verbatim literal: the line breaks and leading spaces between its lines are part of
            // the returned string.
            return
 @"MIIBIjANBgkqhkiG9w0BAQEFAAOCAQ8AMIIBCgKCAQEAtfDsI1IT2ClQE+NBWyDMiSEELZ75R1p2Cl7VaGaHMc3jHy2LBpKPZFQqTwU
          661fYoNJmpN163/t9Zk+l/5Mxtfa2h8G4E+1z06E0CfTjbGLF3CBvXzhDUFBLDYA0pjYhPV7LdzS09fFx26QAqIheRwwFj2xslHE/ZAsm9Nt+y3nkC
          LbwAvOb2lfl0V6kyjS2ZiyTGqTguJsG/ynwcZMqE95grb3VWdC+ALXpqj2vNQeqQskKF+YZes2vBmkloEhKJHXdSPA/tH8J26pMa6BqHu34R3h6T8r8Nu
          1Ag3SvZo+cRC1qQ6M++yIXMHZSSt1ZhCGb5r5qJX5Yb35MnsZdlQIDAQAB
         ";
        }
    }
}
