using UnityEngine;

public class MADUtils 
{
    /// <summary>
    /// Line one is a header and is skipped. Fields are split on every comma with no quoting, so a
    /// comma inside a text field shifts all later columns.
    /// </summary>
    public static void CSVLoad(TextAsset csvFile, AddDictionary addDictionary)
    {
        
        // Splitting on '\n' alone leaves '\r' on the last field of CRLF files. A trailing newline
        // gives an empty last line whose id throws FormatException.
        string[] data=  csvFile.text.Split('\n');
        
        string[] aData = null;

        for (int i = 1; i < data.Length; i++)
        {
            aData = data[i].Split(',');
            addDictionary(aData);
        }
    }

    public static void DataTableToList()
    {
    }
   
}
