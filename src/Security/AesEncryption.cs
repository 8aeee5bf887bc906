using System;
using System.Security.Cryptography;
using System.Text;

/*
 * IEncryption with AES-GCM: the key is the SHA-256 of the secret, each text gets a random nonce, and the
 * result is base64 of nonce, tag and cipher text. A wrong secret or altered text fails to decrypt.
 */
namespace elbeRo.Security
{
	public sealed class AesEncryption : IEncryption
	{
		const int NonceSize = 12;
		const int TagSize = 16;

		public string Encrypt( string plainText, string secret )
		{
			byte[] plain = Encoding.UTF8.GetBytes( plainText );
			byte[] data = new byte[NonceSize + TagSize + plain.Length];
			Span<byte> nonce = data.AsSpan( 0, NonceSize );
			RandomNumberGenerator.Fill( nonce );
			using( AesGcm aes = new AesGcm( Key( secret ), TagSize ) )
			{
				aes.Encrypt( nonce, plain, data.AsSpan( NonceSize + TagSize ), data.AsSpan( NonceSize, TagSize ) );
			}
			return Convert.ToBase64String( data );
		}

		public bool TryDecrypt( string cipherText, string secret, out string plainText )
		{
			plainText = null;
			byte[] data;
			try
			{
				data = Convert.FromBase64String( cipherText );
			}
			catch( FormatException )
			{
				return false;
			}
			if( data.Length < NonceSize + TagSize )
				return false;

			byte[] plain = new byte[data.Length - NonceSize - TagSize];
			try
			{
				using( AesGcm aes = new AesGcm( Key( secret ), TagSize ) )
				{
					aes.Decrypt( data.AsSpan( 0, NonceSize ), data.AsSpan( NonceSize + TagSize ), data.AsSpan( NonceSize, TagSize ), plain );
				}
			}
			catch( CryptographicException )
			{
				return false;
			}
			plainText = Encoding.UTF8.GetString( plain );
			return true;
		}

		static byte[] Key( string secret )
		{
			return SHA256.HashData( Encoding.UTF8.GetBytes( secret ) );
		}
	}
}
