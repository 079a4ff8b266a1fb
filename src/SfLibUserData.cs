/*
 * Static wrappers around Unity's PlayerPrefs that store and read named integer, float and string
 * values, each read taking an optional fallback. GetConfig and SetConfig keep settings as strings,
 * and GetConfigInt builds on GetConfig to parse such a string into an integer.
 */
using UnityEngine;

public class SfLibUserData
{
	static bool hasFuse()
	{
		return false;
	}
	
	//////////////////////////////////////////////////////////////////////

	public static string GetConfig( string name , string def )
	{
		return ( PlayerPrefs.GetString( name , def ) );
	}
	
	
	//////////////////////////////////////////////////////////////////////
	
	public static int GetConfigInt( string name , int def )
	{
		// The default is turned into text so a missing key parses back to it; for example, def 5
		// with nothing stored reads "5" and returns 5.
		string str	= GetConfig( name , "" + def );
		int ret		= def;
		
		// Text such as "abc" or "99999999999" makes the conversion throw, and the catch blocks
		// fall back to def instead.
		try
		{
			ret = System.Convert.ToInt32( str );
		}
		catch ( System.OverflowException )
		{
			ret	= def;
		}
		catch( System.FormatException )
		{
			ret	= def;
		}
		
		return ( ret );
	}
	
	//////////////////////////////////////////////////////////////////////

	public static void SetConfig( string name , string val )
	{
		PlayerPrefs.SetString( name , val );
	}
	
	
	
	//////////////////////////////////////////////////////////////////////
	
	public static void SetInt( string name , int val )
	{
		PlayerPrefs.SetInt( name , val );
	}
	
	public static void SetFloat( string name , float val )
	{
		PlayerPrefs.SetFloat( name , val );
	}
	
	public static void SetString( string name , string val )
	{
		PlayerPrefs.SetString( name , val );
	}
	
	public static int GetInt( string name , int def )
	{
		return( PlayerPrefs.GetInt( name , def ) );
	}
	
	/// <summary>
	/// With no default given, PlayerPrefs returns 0 for a key that was never set.
	/// </summary>
	public static int GetInt( string name )
	{
		return( PlayerPrefs.GetInt( name ) );
	}
		
	public static float GetFloat( string name , float def )
	{
		return( PlayerPrefs.GetFloat( name , def ) );
	}
	
	/// <summary>
	/// A key that was never set reads back as 0.
	/// </summary>
	public static float GetFloat( string name )
	{
		return( PlayerPrefs.GetFloat( name ) );
	}
	
	public static string GetString( string name , string def )
	{
		return( PlayerPrefs.GetString( name , def ) );
	}
	
	public static string GetString( string name )
	{
		return( PlayerPrefs.GetString( name ) );
	}
}
