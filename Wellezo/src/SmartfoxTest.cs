/*
 * Test behaviour for a SmartFox connection: it has connect and disconnect callbacks, a handler for
 * packets keyed by command name, and a success handler that receives a CheckableDictionary result.
 */
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets;
using Wellezo.Casino.Utility;
using UnityEngine;

public class SmartfoxTest : MonoBehaviour
{
	void Start()
	{
	}
	
	void Update()
	{
	}

    public void Connected()
    {
    }

    public void Disconnected()
    {
    }

    public void HandleSmartfoxResponse(string commandKey, ISmartFoxPacket packet)
    {
    }

    public void HandleSmartfoxEpSuccess(CheckableDictionary result)
    {
    }
}
