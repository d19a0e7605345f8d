using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// A named setting or counter typed by its default (bool, int, float or string). A stored field
/// lives in PlayerPrefs under Key, so it outlives the run; any other is kept for the run only.
/// </summary>
public class DataField
{
    public string Key;

    private object _defaultValue;
    private bool _isStored;
    private object _value;

    public DataField(string key, object defaultValue, bool isStored = true)
    {
        Key = key;
        _defaultValue = defaultValue;
        _isStored = isStored;
        _value = defaultValue;
    }

    /// <summary>
    /// A set converts the value to the default's type, so "5" or 1 from a received table becomes
    /// int 5 or bool true.
    /// </summary>
    public object Value
    {
        get
        {
            if (!_isStored)
                return _value;

            if (_defaultValue is bool)
                return PlayerPrefs.GetInt(Key, (bool)_defaultValue ? 1 : 0) != 0;
            if (_defaultValue is int)
                return PlayerPrefs.GetInt(Key, (int)_defaultValue);
            if (_defaultValue is float)
                return PlayerPrefs.GetFloat(Key, (float)_defaultValue);
            return PlayerPrefs.GetString(Key, (string)_defaultValue);
        }
        set
        {
            object converted = Convert.ChangeType(value, _defaultValue.GetType(), CultureInfo.InvariantCulture);
            if (!_isStored)
            {
                _value = converted;
            }
            else if (converted is bool)
            {
                PlayerPrefs.SetInt(Key, (bool)converted ? 1 : 0);
            }
            else if (converted is int)
            {
                PlayerPrefs.SetInt(Key, (int)converted);
            }
            else if (converted is float)
            {
                PlayerPrefs.SetFloat(Key, (float)converted);
            }
            else
            {
                PlayerPrefs.SetString(Key, (string)converted);
            }
        }
    }
}
