/*
 * Internal names for six HTTP status codes, each equal to its standard numeric value.
 */
using UnityEngine;

namespace Wellezo.Casino.Network
{
    internal enum WebResponseCode {
        Success        = 200,
        BadRequest     = 400,
        Unauthorized   = 401,
        Forbidden      = 403,
        NotFound       = 404,
        RequestTimeout = 408
    }
}
