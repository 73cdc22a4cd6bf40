/*
 * Encrypts and decrypts strings with a symmetric algorithm whose key and IV are kept
 * base64-encoded in Settings.Key and Settings.Four. Initialize must run before Encrypt or Decrypt,
 * since both use the shared mCSP. Text goes to bytes with Encoding.Default, and the cipher bytes
 * are carried as base64.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;

namespace elvorix.ReaderEngine.Utilities
{
	public class Security
	{
		private static SymmetricAlgorithm mCSP;
		
		public static void Initialize()
		{
			mCSP = SymmetricAlgorithm.Create();
			
			// The stored key and IV are reused only when both are non-empty. Otherwise a new pair
			// is generated and placed in Settings, and anything encrypted with an earlier pair can
			// no longer be decrypted.
			if(Settings.Key.Length > 0 && Settings.Four.Length > 0)
			{
				mCSP.Key = Convert.FromBase64String(Settings.Key);
				mCSP.IV = Convert.FromBase64String(Settings.Four);
			}
			else
			{
				mCSP.GenerateIV();
				mCSP.GenerateKey();
				
				Settings.Key = Convert.ToBase64String(mCSP.Key);
				Settings.Four = Convert.ToBase64String(mCSP.IV);
			}
		}
		
		public static string Encrypt(string input)
		{
            ICryptoTransform transform = null;
			MemoryStream mStream = null;
			CryptoStream cStream = null;
			
			try
			{
				transform = mCSP.CreateEncryptor(mCSP.Key, mCSP.IV);
				byte[] toEncrypt = Encoding.Default.GetBytes(input);
				mStream = new MemoryStream();
				cStream = new CryptoStream(mStream, transform, CryptoStreamMode.Write);
				cStream.Write(toEncrypt, 0, toEncrypt.Length);
				cStream.FlushFinalBlock();
			}
			catch(Exception e)
			{
				LogManager.LogError("Security.Encrypt", e.Message);
            }
			finally
			{
                if (cStream != null)
                    cStream.Close();

                if (mStream != null)
                    mStream.Close();

                if (transform != null)
                    transform.Dispose();
			}
			
			// MemoryStream.ToArray still returns the data after the stream is closed.
			return (Convert.ToBase64String(mStream.ToArray()));
		}
		
		public static string Decrypt(string input)
		{
            ICryptoTransform transform = null;
			MemoryStream mStream = null;
			CryptoStream cStream = null;
			
			try
			{
				transform = mCSP.CreateDecryptor(mCSP.Key, mCSP.IV);
				byte[] toDecrypt = Convert.FromBase64String(input);
				mStream = new MemoryStream();
				cStream = new CryptoStream(mStream, transform, CryptoStreamMode.Write);
				cStream.Write(toDecrypt, 0, toDecrypt.Length);
				// Closing flushes the final block. Bad padding or a wrong key throws here, and the
				// method then returns an empty string.
				cStream.Close();
			}
			catch(Exception e)
			{
				LogManager.LogError("Security.Decrypt", e.Message);
				return String.Empty;
			}
			finally
			{
				if(cStream != null)
					cStream.Close();
				
				if(mStream != null)
					mStream.Close();
				
				if(transform != null)
					transform.Dispose();
			}
			
			// Encoding.Default must match the encoding used by Encrypt. It is the machine's
			// default code page, so the same cipher text can decode differently on another
			// machine.
			return Encoding.Default.GetString(mStream.ToArray(), 0, mStream.ToArray().Length);
		}

        public static void Cleanup()
        {
            // After Clear, mCSP has to be initialized again before further use.
            mCSP.Clear();
        }
	}
}
