/*
 * A lazily created singleton that turns protobuf-net contracts into bytes and back, and bytes into
 * base64 text, so GroupData and ship records can be stored as PlayerPrefs strings.
 */
using System;
using System.IO;

public class ProtoManager
{
	static ProtoManager m_instance = null;
	public static ProtoManager Instance
	{
		get
		{
			if (null == m_instance)
				m_instance = new ProtoManager();
			return m_instance;
		}
	}

	public byte[] ToBytes<T>(T obj)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			ProtoBuf.Serializer.Serialize<T>(stream, obj);
			// ToArray copies only the written bytes, not the stream's spare capacity.
			return stream.ToArray();
		}
	}

	public T ToObj<T>(byte[] bytes)
	{
		using (MemoryStream stream = new MemoryStream(bytes))
		{
			return ProtoBuf.Serializer.Deserialize<T>(stream);
		}
	}

	// the bytes as text that PlayerPrefs can keep
	public string BytesToString(byte[] bytes)
	{
		return Convert.ToBase64String(bytes);
	}

	public byte[] StringToBytes(string text)
	{
		return Convert.FromBase64String(text);
	}
}
