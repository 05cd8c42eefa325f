/*
 * Parameterless marker attribute that can be placed only on methods.
 */
using System;

namespace PlayFab.UUnit
{
	[AttributeUsage(AttributeTargets.Method)]
	public class UUnitTestAttribute : Attribute
	{
		public UUnitTestAttribute()
		{
		}
	}
}
