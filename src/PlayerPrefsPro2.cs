/*
 * Stores whole objects in PlayerPrefs as encrypted JSON. Each object is serialized with JsonFx,
 * encrypted with TripleDES in ECB mode using the MD5 hash of the Init secret as key, and
 * Base64-encoded. The PlayerPrefs key is the MD5 hash of the given name decoded as UTF-8 text, so
 * every method must derive it the same way to find the entry. Init must run before any encrypt or
 * decrypt call, because each one reads the static key.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Text;
using JsonFx.Json;

/// <summary>
/// 데이터관리하는 클래스
/// 저장파일알고리즘 : json
/// 암호화알고리즘 : 3DES, MD5
/// 플랫폼 : C# version 4.0 만 유니티에서 사용가능하므로 따로 DLL추가해주어야함
/// 해결방안 : JsonFx.Net 설치
/// </summary>
public class PlayerPrefsPro2
{
    /// <summary>
    /// Set only by Init. It is a 16-byte MD5 digest, which TripleDES accepts as a two-part key.
    /// </summary>
    private static byte[]secret;

    public PlayerPrefsPro2()
    {
                   
    }


    public static void Init(string secretKey)
    {
        MD5 md5 = new MD5CryptoServiceProvider();
        secret = md5.ComputeHash(Encoding.UTF8.GetBytes(secretKey));
    }

	/// <summary>
	/// Produces exactly the Base64 text SetClass would store, but returns it instead of writing it;
	/// DataManager sends this text to the cloud.
	/// </summary>
	public static string GetStringData(string key, System.Object value)
	{
		
		var mD5 = MD5.Create();
		byte[] result = mD5.ComputeHash(Encoding.UTF8.GetBytes(key));
		string encryptKey = Encoding.UTF8.GetString(result);
        
		string oriJson = JsonWriter.Serialize(value);
		byte[] toEncrypt = Encoding.UTF8.GetBytes(oriJson);
		
		
		
	   
		var tDes = new TripleDESCryptoServiceProvider();
		tDes.Key = secret;
		tDes.Mode = CipherMode.ECB;
		var encryptor = tDes.CreateEncryptor();
		var encrypted = encryptor.TransformFinalBlock(toEncrypt, 0, toEncrypt.Length);
		
		return Convert.ToBase64String(encrypted);
		
	}
	
	
	/// <summary>
	/// The inverse of GetStringData: it takes the Base64 ciphertext directly, so the text must have
	/// been made with the same secret to yield the saved object.
	/// </summary>
	public static T GetClass_String<T>(string key,string IntoStringData_)
	{
		string encryptedJson = IntoStringData_;
		
		byte[] encrypedData = Convert.FromBase64String(encryptedJson);
		var tDes = new TripleDESCryptoServiceProvider();
		tDes.Key = secret;
		 tDes.Mode = CipherMode.ECB;
		var decryptor = tDes.CreateDecryptor();
		var decrypted = decryptor.TransformFinalBlock(encrypedData, 0, encrypedData.Length);
		var decryptedJson = Encoding.UTF8.GetString(decrypted);
		return JsonReader.Deserialize<T>(decryptedJson);
		
	}
	
	
	
	public static void SetClass(string key, System.Object value)
    {
        var mD5 = MD5.Create();
        byte[] result = mD5.ComputeHash(Encoding.UTF8.GetBytes(key));
        string encryptKey = Encoding.UTF8.GetString(result);

        string oriJson = JsonWriter.Serialize(value);
        byte[] toEncrypt = Encoding.UTF8.GetBytes(oriJson);
        var tDes = new TripleDESCryptoServiceProvider();
        tDes.Key = secret;
        tDes.Mode = CipherMode.ECB;
		
        var encryptor = tDes.CreateEncryptor();
        var encrypted = encryptor.TransformFinalBlock(toEncrypt, 0, toEncrypt.Length);
        PlayerPrefs.SetString(encryptKey, Convert.ToBase64String(encrypted));
    }

    /// <summary>
    /// DataManager calls HasKey before this, because this method reads whatever string PlayerPrefs
    /// returns for the hashed key.
    /// </summary>
    public static T GetClass<T>(string key)
    {
        var mD5 = MD5.Create();
        byte[] result = mD5.ComputeHash(Encoding.UTF8.GetBytes(key));
        string encryptKey = Encoding.UTF8.GetString(result);

        

        string encryptedJson = PlayerPrefs.GetString(encryptKey);
        byte[] encrypedData = Convert.FromBase64String(encryptedJson);
        var tDes = new TripleDESCryptoServiceProvider();
        tDes.Key = secret;
        tDes.Mode = CipherMode.ECB;

        var decryptor = tDes.CreateDecryptor();
        var decrypted = decryptor.TransformFinalBlock(encrypedData, 0, encrypedData.Length);
        var decryptedJson = Encoding.UTF8.GetString(decrypted);
        return JsonReader.Deserialize<T>(decryptedJson);

        
    }

    public static bool HasKey(string key)
    {
        var mD5 = MD5.Create();
        byte[] result = mD5.ComputeHash(Encoding.UTF8.GetBytes(key));
        string encryptKey = Encoding.UTF8.GetString(result);
        return PlayerPrefs.HasKey(encryptKey);
    }

    public static void DeleteKey(string key)
    {
        var mD5 = MD5.Create();
        byte[] result = mD5.ComputeHash(Encoding.UTF8.GetBytes(key));
        string encryptKey = Encoding.UTF8.GetString(result);
        PlayerPrefs.DeleteKey(encryptKey);
    }

    /// <summary>
    /// Clears every PlayerPrefs entry, not just the ones written here, so plain keys such as
    /// Language and USERID are removed too.
    /// </summary>
    public static void DeleteAll()
    {
        PlayerPrefs.DeleteAll();
    }
}
