/*
 * Two classes with one string per language column: RefLanguage holds a csv_Language row and
 * RefName holds a csv_Name row, and the "Language" setting picks which field is read.
 */
using UnityEngine;

public class RefLanguage
{
	public string EN;
	public string KO;
	public string JP;
	public string CN;
	public string TI;
	public string IN;
	public string RU;
	public string VI;
	public string PO;
	public string GE;
}

public class RefName
{
	public string EN;
	public string KO;
	public string JP;
	public string CN;
	public string TI;
	public string IN;
	public string RU;
	public string VI;
	public string PO;
	public string GE;
}
