/*
 * Formats a non-negative integer with a dot between each group of three digits, so 1234567 becomes
 * 1.234.567; 0 gives "0" because the loop body runs once.
 */
using UnityEngine;

public class DotString : SingletonBehaviour<DotString> {

	public static string Convert(int number)
	{
		string str = string.Empty;
		int digits = 0;
		
		do
		{
			if (digits++ == 3)   
			{                    
				digits = 1;      
				str = str.Insert(0, ".");
			}                    
			
			str = str.Insert(0, (number % 10).ToString("F0"));
			number -= number % 10;
			number /= 10;
		} while (number > 0);
		
		return str;
	}
}
