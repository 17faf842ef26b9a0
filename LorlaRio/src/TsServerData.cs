using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;


namespace LorlaRio
{
	[XmlRoot("ts2_profile")]
	public class TsServerData
	{

		[XmlElement("Name")]
		public string Name = "";

		[XmlElement("ServerNameOrIP")]
		public string ServerAdr = "";

		[XmlElement("TeamSpeakPort")]
		public string ServerPort = "";

		[XmlElement("QueryPortOfHostServer")]
		public string QueryPort = "";

		[XmlElement("LoginnameOfTsAccount")]
		public string LoginName = "";

		[XmlElement("NickShownInTs")]
		public string NickName = "";

		[XmlIgnore]
		public string PassWord
		{
			get
			{
				if (EncryptedPassword == "")
				{
					return "";
				}
				else
				{
					return DecryptString(EncryptedPassword, "failed");
				}
			}
			set
			{
				EncryptedPassword = EncryptString(value, "failed");
			}
		}

		[XmlElement("Password")]
		public string EncryptedPassword = "";

		[XmlElement("ChannelUwantToConnectTo")]
		public string Channel = "";

		public static bool operator ==(TsServerData server1, TsServerData server2)
		{
			return object.Equals(server1, server2);
		}

		public static bool operator !=(TsServerData server1, TsServerData server2)
		{
			return !object.Equals(server1, server2);
		}

		public override bool Equals(object obj)
		{
			// If we're attempting to compare it to a null value tehn we need to return
			// false because we can't be null if we're calling this method.
			if (obj == null)
			{
				return false;
			}

			else if (((TsServerData)obj).GetAttributes() == this.GetAttributes())
			{
				return true;
			}

			// Since we've gotten this far we need to return false.
			return false;
		}

		public override int GetHashCode()
		{
			// Equal attributes give equal hashing codes.
			return this.GetAttributes().GetHashCode();
		}

		public string GetAttributes()
		{
			string s = "";
			s += "Name:\t\t" + this.Name + "\n";
			s += "ServerAdress:\t" + this.ServerAdr + "\n";
			s += "ServerPort\t" + this.ServerPort + "\n";
			s += "QueryPort\t" + this.QueryPort + "\n";
			s += "LoginName:\t" + this.LoginName + "\n";
			s += "Nickname\t\t" + this.NickName + "\n";
			s += "PassWord\t" + this.PassWord + "\n";
			s += "Channel\t\t" + this.Channel + "\n";
			return s;
		}

		private string EncryptString(string plainMessage, string password)
		{
			TripleDESCryptoServiceProvider symmetricKey = new TripleDESCryptoServiceProvider();
			symmetricKey.IV = new byte[8];

			// the key CryptDeriveKey("RC2", "MD5", 128, ...) gives: the MD5 hash of the password
			symmetricKey.Key = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(password));


			// Define memory stream which will be used to hold encrypted data.
			MemoryStream memoryStream = new MemoryStream(plainMessage.Length * 2);

			// Define cryptographic stream (always use Write mode for encryption).
			CryptoStream cryptoStream = new CryptoStream(memoryStream, symmetricKey.CreateEncryptor(), CryptoStreamMode.Write);


			byte[] messageBytes = Encoding.UTF8.GetBytes(plainMessage);
			cryptoStream.Write(messageBytes, 0, messageBytes.Length);
			cryptoStream.FlushFinalBlock();

			byte[] encryptedMessageBytes = new byte[memoryStream.Length];
			memoryStream.Position = 0;
			memoryStream.Read(encryptedMessageBytes, 0, (int)memoryStream.Length);

			// Close both streams.
			cryptoStream.Close();

			// Convert encrypted data into a base64-encoded string.
			return Convert.ToBase64String(encryptedMessageBytes);
		}

		private string DecryptString(string encryptedBase64, string password)
		{
			TripleDESCryptoServiceProvider symmetricKey = new TripleDESCryptoServiceProvider();
			symmetricKey.IV = new byte[8];

			// the key CryptDeriveKey("RC2", "MD5", 128, ...) gives: the MD5 hash of the password
			symmetricKey.Key = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(password));

			// Convert base64 message into a byte array.
			byte[] encryptedMessageBytes = Convert.FromBase64String(encryptedBase64);

			// Define memory stream which will be used to hold decrypted data.
			MemoryStream memoryStream = new MemoryStream(encryptedBase64.Length);

			CryptoStream cryptoStream = new CryptoStream(memoryStream, symmetricKey.CreateDecryptor(), CryptoStreamMode.Write);

			// Start decrypting.
			cryptoStream.Write(encryptedMessageBytes, 0, encryptedMessageBytes.Length);
			cryptoStream.FlushFinalBlock();

			// Read decrypted text into a byte array.
			byte[] decryptedMessageBytes = new byte[memoryStream.Length];
			memoryStream.Position = 0;
			memoryStream.Read(decryptedMessageBytes, 0, (int)memoryStream.Length);

			// Close both streams.
			cryptoStream.Close();

			// return decrypted text 
			return Encoding.UTF8.GetString(decryptedMessageBytes);
		}
	}
}
