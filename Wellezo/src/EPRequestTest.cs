/*
 * Test behaviour with a Start entry point and separate handlers for failed and successful
 * EPResponse results.
 */
using UnityEngine;
using Wellezo.Casino.Network;
using Wellezo.Casino.Utility;

public class EPRequestTest : MonoBehaviour
{
	void Start()
	{
	}

	void HandleTestRequestFailure(EPResponse response)
	{
    }
    
    void HandleTestRequestSuccess(EPResponse response)
    {
    }
}
