using UnityEngine;

public class MADUtils 
{
    /// <summary>
    /// Line one is a header and is skipped. Fields are split on every comma with no quoting, so a
    /// comma inside a text field shifts all later columns.
    /// </summary>
    public static void CSVLoad(TextAsset csvFile, AddDictionary addDictionary)
    {
        
        // Trailing newlines are dropped and each line's '\r' is trimmed, so CRLF files read the same.
        string[] data=  csvFile.text.TrimEnd('\r', '\n').Split('\n');
        
        string[] aData = null;

        for (int i = 1; i < data.Length; i++)
        {
            aData = data[i].TrimEnd('\r').Split(',');
            addDictionary(aData);
        }
    }

    public static void DataTableToList()
    {
    }
   
}
