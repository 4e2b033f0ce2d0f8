using System;
using System.Security.Cryptography;
using System.Text;

namespace NetModule
{
	// AES (CBC, PKCS7) with the key and IV the game server shares; the cipher text travels as base64.
	// The server stand-in (stubs/GameServer) compiles this file too and decrypts with DeCryptData.
	public class DataCryptor
	{
		private static readonly byte[] m_key = Encoding.ASCII.GetBytes("QShooterNetModuleKey2013-AES-256");
		private static readonly byte[] m_iv = Encoding.ASCII.GetBytes("QShooterIV2013!!");

		private Aes m_aes;

		public DataCryptor()
		{
			m_aes = Aes.Create();
			m_aes.Key = m_key;
		}

		public string EnCryptData(string data)
		{
			byte[] cipher = m_aes.EncryptCbc(Encoding.UTF8.GetBytes(data), m_iv);
			return Convert.ToBase64String(cipher);
		}

		public string DeCryptData(string data)
		{
			byte[] plain = m_aes.DecryptCbc(Convert.FromBase64String(data), m_iv);
			return Encoding.UTF8.GetString(plain);
		}
	}
}
