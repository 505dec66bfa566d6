/// <summary>
/// Delegate for handlers that take a string array and return nothing.
/// </summary>
public delegate void AddDictionary(string[] str);
