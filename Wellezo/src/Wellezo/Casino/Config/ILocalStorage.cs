/*
 * Abstracts key/value persistence so callers do not depend on one storage backend. Each of bool,
 * int, uint, long, float, double and string has a setter, a getter and a getter that takes a
 * default, and each of these trios has a "ForUser" twin. Key checks and deletes come in plain and
 * "ForUser" forms as well, beside DeleteAll and Save.
 */
using UnityEngine;

namespace Wellezo.Casino.Config
{
    /// <summary>
    /// Interface to abstract local storage so we do not have to rely on utplayerprefs
    /// </summary>
    public interface ILocalStorage
    {
        /// <summary>
        /// Key/Value setters and getters for common types. 
        /// </summary>
        void SetBool(string key, bool value);
        /// <summary>
        /// The one-argument getter leaves the result for a missing key to the implementation; use
        /// the overload with a default when the missing case matters.
        /// </summary>
        bool GetBool(string key);
        bool GetBool(string key, bool defaultValue);

        /// <summary>
        /// The "ForUser" members mirror the plain ones, with matching HasKeyForUser and
        /// DeleteKeyForUser; the implementation decides how the two key spaces relate.
        /// </summary>
        void SetBoolForUser(string key, bool value);
        bool GetBoolForUser(string key);
        bool GetBoolForUser(string key, bool defaultValue);

        void SetInt(string key, int value);
        int GetInt(string key);
        int GetInt(string key, int defaultValue);

        void SetIntForUser(string key, int value);
        int GetIntForUser(string key);
        int GetIntForUser(string key, int defaultValue);

        void SetUint(string key, uint value);
        uint GetUint(string key);
        uint GetUint(string key, uint defaultValue);

        void SetUintForUser(string key, uint value);
        uint GetUintForUser(string key);
        uint GetUintForUser(string key, uint defaultValue);

        void SetLong(string key, long value);
        long GetLong(string key);
        long GetLong(string key, long defaultValue);

        void SetLongForUser(string key, long value);
        long GetLongForUser(string key);
        long GetLongForUser(string key, long defaultValue);

        void SetFloat(string key, float value);
        float GetFloat(string key);
        float GetFloat(string key, float defaultValue);

        void SetFloatForUser(string key, float value);
        float GetFloatForUser(string key);
        float GetFloatForUser(string key, float defaultValue);

        void SetDouble(string key, double value);
        double GetDouble(string key);
        double GetDouble(string key, double defaultValue);

        void SetDoubleForUser(string key, double value);
        double GetDoubleForUser(string key);
        double GetDoubleForUser(string key, double defaultValue);

        void SetString(string key, string value);
        string GetString(string key);
        string GetString(string key, string defaultValue);

        void SetStringForUser(string key, string value);
        string GetStringForUser(string key);
        string GetStringForUser(string key, string defaultValue);

        /// <summary>
        /// Common storage specific commands
        /// </summary>
        bool HasKey(string key);
        bool HasKeyForUser(string key);
        void DeleteKey(string key);
        void DeleteAll();
        void DeleteKeyForUser(string key);
        /// <summary>
        /// Save is a separate member, so the implementation decides when setter writes reach
        /// persistent storage.
        /// </summary>
        void Save();        
    }
}
