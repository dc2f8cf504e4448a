// Stand-in for the Tapstream analytics SDK, written from its caller (TapStreamManager): Create only
// writes that a session was created; nothing is sent.
using UnityEngine;

public class Tapstream
{
    public class Config
    {
    }

    public static void Create(string accountName, string developerSecret, Config config)
    {
        Debug.Log("Tapstream stand-in: session created for " + accountName);
    }
}
