/*
 * An attribute taking a path, type and priority; the constructor keeps none of them.
 */
using System;
using UnityEngine;

namespace HierarchyWindowExtension
{
	[AttributeUsage(AttributeTargets.All)]
	public class Icon : Attribute
	{
		
		public Icon(string path, Type inspectedType, int priority = 0)
		{
			
		}
	}
}
