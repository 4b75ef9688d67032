/*
 * Casts an object to T, returning default for null, DBNull or failed casts.
 */
using System;

public static class SafeConverter
{
	public static T CastOrDefault<T>(object value)
	{
		try
		{
			if (value == null || value is System.DBNull)
			{
				return default(T);
			}
			return (T)value;
		}
		catch
		{
			return default(T);
		}
	}
}
