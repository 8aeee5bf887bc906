/*
 * Encrypts text with a secret; TryDecrypt reports success as a bool and passes the result through
 * an out parameter.
 */
namespace elbeRo.Security
{
	public interface IEncryption
	{
		string Encrypt( string plainText, string secret );

		bool TryDecrypt( string cipherText, string secret, out string plainText );
	}
}
