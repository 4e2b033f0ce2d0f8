// Stand-in for UnityEngine.MissingReferenceException (not Unity): what Unity throws on the use of a destroyed object.
using System;

namespace UnityEngine
{
	public class MissingReferenceException : Exception
	{
	}
}
