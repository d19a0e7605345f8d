/*
 * Copies values from a Hashtable into Settings.LocalSettingFields, matching on each field's Key. A
 * field whose key is absent from the table keeps its current value.
 */
using System.Collections;
using UnityEngine;

public static class LocalSettingUtil
{
    public static void StoreSettings(Hashtable data)
    {
        // Copy your define local fields
        DataField[] localFields = Settings.LocalSettingFields;

        foreach (DataField field in localFields)
        {
            if (data.ContainsKey(field.Key))
            {
                field.Value = data[field.Key];
            }
        }
    }
}
