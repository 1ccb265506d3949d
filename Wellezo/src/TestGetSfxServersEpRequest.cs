using Wellezo.Casino.Network;
using Wellezo.Casino.Unity;
using UnityEngine;
using Wellezo.Casino.Utility;

/**
 * Class to send requests to the EP, test sending data structures.
 */
public class TestGetSfxServersEpRequest : Behavior
{
    /** Broadcast channel */
    public const string Channel = "TestGetSfxServersEpRequest";

    /**
     * Start
     */
    public void Start()
    {
    }

    /**
     * OnPress
     * 
     * Callback fired when this element is pressed.
     * 
     * @param  bool isDown
     *         [required]
     *         True if mouse or finger button is down
     * @return  null
     * @see
     */
    public void OnPress(bool isDown)
    {
    }

    /**
     * HandleGetSfxServersRequestFailure
     * 
     * Gets executed if the HTTP response is <> 200
     * 
     * @param    EPResponse  response
     *           [required]
     *           The response object from the EP
     * 
     * @return   null
     * @see
     */
    void HandleGetSfxServersRequestFailure(EPResponse response)
    {
    }
    /**
     * HandleGetSfxServersRequestSuccess
     * 
     * Gets executed when the HTTP response is 200
     * 
     * @param  Payload  response.payload
     *         [required]
     *         The response object from the EP
     * 
     * @return  null
     * @see
     */
    void HandleGetSfxServersRequestSuccess(EPResponse response)
    {
    }
}
