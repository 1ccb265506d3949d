/*
 * Reads the logKO XML extension message and turns its error entry into a LogKoError, from which
 * errorMessage picks a fixed user-facing text. A static map from each enum member's name to its
 * value is built once. SetDataObject looks the received error string up in that map, so only exact
 * member names are recognized.
 */
using System;
using System.Collections.Generic;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class LogKo : XmlXtResponseBase, ISmartFoxXmlResponsePacket, IXmlXtResponse
    {
        public enum LogKoError
        {
            None,
            SessionExpired,
            InvalidUserName,
            WrongPassword,
            ClientNoLongerSupported,
            UserNameAlreadyInUse
        }

        public const string Command = "logKO";

        public override string commandKey
        {
            get { return Command; }
        }

        private const string SESSION_EXPIRED = "Session expired.  Please reload the application to continue.";

        private const string INVALID_USERNAME = "Invalid Username. Try removing and reinstalling the application. If the problem persists, email support@helpdesk.example";

        private const string WRONG_PASSWORD = "Wrong password. Email support@helpdesk.example to report this bug.";

        private const string CLIENT_END_OF_LIFE = "Client version no longer supported. Please reload the application to try again.";

        private const string ALREADY_IN_USE = "Your username is already in use. Please close all browser windows and try again. If the error persists, contact support@helpdesk.example";

        private static Dictionary<string, int> errorCodes;

        private const string ErrorKey = "error";

        static LogKo()
        {
            errorCodes = new Dictionary<string, int>();
            // Built from Enum.GetValues, so a new enum member's name is recognized with no other
            // change here; "None" itself maps to None.
            foreach (LogKoError code in Enum.GetValues(typeof(LogKoError)))
            {
                errorCodes[code.ToString()] = (int)code;
            }
        }

        public LogKoError error { get; private set; }

        /// <summary>
        /// The message shown for the error the server named.
        /// </summary>
        public string errorMessage
        {
            get
            {
                // None, and any value outside the enum, give null, so an unrecognized error has no
                // text.
                switch (this.error)
                {
                    case LogKoError.SessionExpired:
                        return SESSION_EXPIRED;
                    case LogKoError.InvalidUserName:
                        return INVALID_USERNAME;
                    case LogKoError.WrongPassword:
                        return WRONG_PASSWORD;
                    case LogKoError.ClientNoLongerSupported:
                        return CLIENT_END_OF_LIFE;
                    case LogKoError.UserNameAlreadyInUse:
                        return ALREADY_IN_USE;
                    default:
                        return null;
                }
            }
        }

        public bool SetDataObject(SmartFoxDataObject data)
        {
            this.dataObject = data;
            int code;
            string name = data.GetUtfString(ErrorKey);
            // A null name, an unknown name, or one that differs only in case gives None. Example:
            // "WrongPassword" gives WrongPassword, while "wrongPassword" gives None.
            this.error = name != null && errorCodes.TryGetValue(name, out code) ? (LogKoError)code : LogKoError.None;
            return true;
        }
    }
}
