/*
 * Immutable console entry holding the raw text, a colored form of it, and a description. The
 * setters are private, so the values are fixed by the constructor.
 */
using UnityEngine;

public struct GConsoleItem
{
    string _raw;

    public string Raw
    {
        private set
        {
            _raw = value;
        }
        get
        {
            return _raw;
        }
    }

    string _colored;
    
    public string Colored
    {
        private set
        {
            _colored = value;
        }
        get
        {
            return _colored;
        }
    }

    string _description;

    public string Description
    {
        private set
        {
            _description = value;
        }
        get
        {
            return _description;
        }
    }

    /// <summary>
    /// A struct constructor must assign every field, so the three backing fields are set directly
    /// instead of through the properties.
    /// </summary>
    public GConsoleItem(string raw, string colored, string description)
    {
        _raw = raw;
        _colored = colored;
        _description = description;
    }
}
