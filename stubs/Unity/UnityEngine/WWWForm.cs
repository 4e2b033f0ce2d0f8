// Stand-in for UnityEngine.WWWForm (not Unity): the fields of a form post, as application/x-www-form-urlencoded bytes and its header.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		List<string> m_fields = new List<string>();

		public void AddField(string fieldName, string value)
		{
			m_fields.Add(Uri.EscapeDataString(fieldName) + "=" + Uri.EscapeDataString(value));
		}

		public byte[] data
		{
			get { return Encoding.ASCII.GetBytes(string.Join("&", m_fields)); }
		}

		public Dictionary<string, string> headers
		{
			get
			{
				Dictionary<string, string> h = new Dictionary<string, string>();
				h["Content-Type"] = "application/x-www-form-urlencoded";
				return h;
			}
		}
	}
}
