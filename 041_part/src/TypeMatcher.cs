/*
 * Compares two Type objects by structure and reports a match score. By-ref, pointer and array
 * types are unwrapped to their element types, and arrays must also have equal rank. Generic types
 * match by definition. Identical types, including two nulls, score 1, and a single null fails.
 */
using System;

internal static class TypeMatcher
{
	public static bool IsSameType(Type first, Type second, out int score)
	{
		score = 0;
		if (first == second)
		{
			score = 1;
			return true;
		}
		if (first == null || second == null)
		{
			return false;
		}
		if (first.IsByRef)
		{
			if (!second.IsByRef)
			{
				return false;
			}
			return IsSameType(first.GetElementType(), second.GetElementType(), out score);
		}
		if (second.IsByRef)
		{
			return false;
		}
		if (first.IsPointer)
		{
			if (!second.IsPointer)
			{
				return false;
			}
			return IsSameType(first.GetElementType(), second.GetElementType(), out score);
		}
		if (second.IsPointer)
		{
			return false;
		}
		if (first.IsArray)
		{
			if (!second.IsArray)
			{
				return false;
			}
			if (first.GetArrayRank() != second.GetArrayRank())
			{
				return false;
			}
			return IsSameType(first.GetElementType(), second.GetElementType(), out score);
		}
		if (second.IsArray)
		{
			return false;
		}
		if (first.IsGenericType != second.IsGenericType)
		{
			return false;
		}
		// A mismatched generic argument does not fail the match; it only adds nothing. So
		// Dictionary<int, List<string>> against Dictionary<int, List<long>> scores 1 for int, 1
		// for the two List types and 1 more here, giving 3.
		if (first.IsGenericType)
		{
			Type firstDefinition = (!first.IsGenericTypeDefinition) ? first.GetGenericTypeDefinition() : first;
			Type secondDefinition = (!second.IsGenericTypeDefinition) ? second.GetGenericTypeDefinition() : second;
			if (firstDefinition != secondDefinition)
			{
				return false;
			}
			Type[] firstArguments = first.GetGenericArguments();
			Type[] secondArguments = second.GetGenericArguments();
			if (firstArguments.Length != secondArguments.Length)
			{
				return false;
			}
			for (int index = 0; index < firstArguments.Length; index++)
			{
				int argumentScore;
				if (IsSameType(firstArguments[index], secondArguments[index], out argumentScore))
				{
					score += argumentScore;
				}
			}
		}
		else
		{
			// Non-generic types reaching this point were already found unequal at the top, so this
			// branch returns false.
			if (first != second)
			{
				return false;
			}
		}
		score++;
		return true;
	}
}
