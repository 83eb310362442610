using UnityEngine;
#if UNITY_ADS
using UnityEngine.Advertisements;
#endif
public class showad : MonoBehaviour
{

    public static bool l;
    void Start()
    {
        l = true;

        AdsManager.defaultManager.Start_Loading_Ad();
    }

   
    void Update()
    {

    }
}
