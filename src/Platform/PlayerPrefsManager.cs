/*
 * Each typed getter and setter branches on the secret: without one it uses PlayerPrefs' own int,
 * float and string slots, storing a bool as 1 or 0; with one, the value becomes invariant-culture
 * text that passes through SetString and GetString, which encrypt and decrypt with one shared
 * AesEncryption. A get with a secret gives the default when the key is missing, the text fails to
 * decrypt or it does not parse. Objects put their type name on a first line before the XML, so
 * reading back finds the type from the stored text.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using elbeRo.Security;
using UnityEngine;

namespace elbeRo.Platform
{
	/// <summary>
	/// Reads and writes values in PlayerPrefs. Without a secret they are stored as they are; with a secret
	/// every value is stored as text encrypted with it, and only the same secret reads it back.
	/// Objects are stored as their type's name and their data-contract XML.
	/// </summary>
	public static class PlayerPrefsManager
	{
		static readonly IEncryption encryption = new AesEncryption();

		public static bool GetBool( string key, bool defaultValue = false, string secret = null )
		{
			if( string.IsNullOrEmpty( secret ) )
				return PlayerPrefs.GetInt( key, defaultValue ? 1 : 0 ) != 0;

			string text = GetString( key, null, secret );
			bool value;
			// Text that does not parse as a bool gives the default.
			return text != null && bool.TryParse( text, out value ) ? value : defaultValue;
		}

		public static void SetBool( string key, bool value, string secret = null )
		{
			if( string.IsNullOrEmpty( secret ) )
				PlayerPrefs.SetInt( key, value ? 1 : 0 );
			else
				SetString( key, value.ToString(), secret );
		}

		public static int GetInt( string key, int defaultValue = 0, string secret = null )
		{
			if( string.IsNullOrEmpty( secret ) )
				return PlayerPrefs.GetInt( key, defaultValue );

			string text = GetString( key, null, secret );
			int value;
			return text != null && int.TryParse( text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value ) ? value : defaultValue;
		}

		public static void SetInt( string key, int value, string secret = null )
		{
			if( string.IsNullOrEmpty( secret ) )
				PlayerPrefs.SetInt( key, value );
			else
				SetString( key, value.ToString( CultureInfo.InvariantCulture ), secret );
		}

		public static float GetFloat( string key, float defaultValue = 0f, string secret = null )
		{
			if( string.IsNullOrEmpty( secret ) )
				return PlayerPrefs.GetFloat( key, defaultValue );

			string text = GetString( key, null, secret );
			float value;
			return text != null && float.TryParse( text, NumberStyles.Float, CultureInfo.InvariantCulture, out value ) ? value : defaultValue;
		}

		public static void SetFloat( string key, float value, string secret = null )
		{
			// The "R" format writes enough digits that parsing the text back gives the same float.
			if( string.IsNullOrEmpty( secret ) )
				PlayerPrefs.SetFloat( key, value );
			else
				SetString( key, value.ToString( "R", CultureInfo.InvariantCulture ), secret );
		}

		public static string GetString( string key, string defaultValue = "", string secret = null )
		{
			// Checked first, so a missing key gives the default whether or not a secret is given.
			if( !PlayerPrefs.HasKey( key ) )
				return defaultValue;

			string text = PlayerPrefs.GetString( key, null );
			// Without a secret the stored text is returned unchanged.
			if( text == null || string.IsNullOrEmpty( secret ) )
				return text ?? defaultValue;

			string plainText;
			// A wrong secret or altered text makes TryDecrypt fail, which gives the default.
			return encryption.TryDecrypt( text, secret, out plainText ) ? plainText : defaultValue;
		}

		public static void SetString( string key, string value, string secret = null )
		{
			// With a secret a null value is stored as an encrypted empty string, so it reads back
			// as "" rather than null.
			PlayerPrefs.SetString( key, string.IsNullOrEmpty( secret ) ? value : encryption.Encrypt( value ?? string.Empty, secret ) );
		}

		public static T GetObject<T>( string key, T defaultValue = default( T ), string secret = null )
		{
			string text = GetString( key, null, secret );
			// The text is split at its first newline; without one, or with a type name that does
			// not resolve, the default is returned.
			int split = text == null ? -1 : text.IndexOf( '\n' );
			Type type = split < 0 ? null : Type.GetType( text.Substring( 0, split ) );
			if( type == null )
				return defaultValue;

			using( XmlReader xml = XmlReader.Create( new StringReader( text.Substring( split + 1 ) ) ) )
			{
				// Throws if the stored type cannot be cast to T.
				return (T)new DataContractSerializer( type ).ReadObject( xml );
			}
		}

		public static void SetObject<T>( string key, T value, string secret = null )
		{
			// Storing null deletes the key, so a later GetObject returns its default.
			if( value == null )
			{
				PlayerPrefs.DeleteKey( key );
				return;
			}

			using( StringWriter writer = new StringWriter() )
			{
				using( XmlWriter xml = XmlWriter.Create( writer ) )
				{
					new DataContractSerializer( value.GetType() ).WriteObject( xml, value );
				}
				// The assembly-qualified name lets Type.GetType find the type in any loaded
				// assembly.
				SetString( key, value.GetType().AssemblyQualifiedName + "\n" + writer, secret );
			}
		}

		public static void Save()
		{
			PlayerPrefs.Save();
		}
	}
}
