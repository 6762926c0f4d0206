/*
 * Provides debug logging helpers: extension methods that log a component, game object or any
 * object, and a chainable logger. Calls to the logger collect objects in one static list, and
 * Finish prints them one by one or joined into a single line.
 */
using UnityEngine;

public static class HLog 
{
	public static void Log(this Component t)
	{
		Debug.Log("{Name: "+t.name+" Tag : "+t.tag+" ChildCount : "+t.transform.childCount+"}");
	}
	public static void Log(this GameObject t)
	{
		Debug.Log("{Name: "+t.name+" Tag : "+t.tag+" ChildCount : "+t.transform.childCount+"}");
	}
	/// <summary>
	/// Component and GameObject arguments bind to the more specific overloads above. This one
	/// handles everything else through ToString.
	/// </summary>
	public static void Log(this object t)
	{
		Debug.Log(t.ToString());
	}

}
public class Olog
{
	private Olog ()
	{


	}
	/// <summary>
	/// The list is static, so every Olog instance appends to and prints the same entries. Nothing
	/// here clears it, so each Finish prints everything logged so far.
	/// </summary>
	static System.Collections.Generic.List<object> LogList  = new System.Collections.Generic.List<object>();
	public static Olog Logger(object t)
	{
		return new Olog().Log(t);
	} 
	public Olog Log(object s)
	{
		LogList.Add(s);
		return this;
	}
    public void Finish()
    {
        foreach (var log in LogList)
        {
            Debug.Log(log);
        }
    }
	/// <summary>
	/// Puts the separator only between items. For example, logging 1, 2 and 3 and calling Finish(",
	/// ") prints "1, 2, 3".
	/// </summary>
	public void Finish(string split)
	{
		string tampon = string.Empty;
		for (int i = 0; i < LogList.Count; i++) {
			tampon+=LogList[i].ToString();
			if(i!=LogList.Count-1)
			tampon+=split;
		}
		Debug.Log(tampon);
		
	}
}
