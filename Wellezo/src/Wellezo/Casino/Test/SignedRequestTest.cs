/*
 * Exercises signed requests against the service with two cases, an unsigned request that should be
 * rejected and a properly signed one. Each case gets its AjaxResponse through its own handler.
 */
using UnityEngine;
using Wellezo.Casino.Network;

namespace Wellezo.Casino.Test
{
    public class SignedRequestTest : MonoBehaviour
    {
        public void Start()
        {
        }
        
        /**
         * Make a fake signed request with no signature or timestamp and see if we get
         * a bad signed request error out of the service.
         */
        void BadSignedRequestTest()
        {
        }
        
        /**
         * Make a signed request and check if it's valid.
         */
        void ValidSignedRequestTest()
        {
        }
        
        void BadSignedRequestResponseReceived( AjaxResponse response )
        {
        }
        
        void ValidSignedRequestResponseReceived( AjaxResponse response )
        {
        }
    }
}
