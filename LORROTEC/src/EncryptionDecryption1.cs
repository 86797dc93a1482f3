/*
 * Converts a saved JSON data file between two forms: one where numbers are decimal text and one
 * where each number is the Base64 text of its big-endian bytes. LoadForEncrypt and LoadForDecrypt
 * copy uid and pendingGiftCard unchanged, transform the ';'-terminated, ','-separated records
 * under inv and pro1, and write a new JSON file. The transforming methods append to the shared
 * static dycr, so it must be emptied before each top-level call and read right after it.
 */
using UnityEngine;
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;

public class EncryptionDecryption1 : MonoBehaviour {

	static String Pathstr;
	static string dycr;
	static string filename="UserData_g18193416t";
	// Use this for initialization


	void Start () {



	}

	/// <summary>
	/// Does nothing when the source file is missing; otherwise only keys present in the source are
	/// written.
	/// </summary>
	public static void LoadForDecrypt(String a_strFileName,String newFilePath)
	{	
		String file = a_strFileName;
		string filePath = string.Empty;
		string fileData="";
		if (System.IO.File.Exists(file)) 
		{
			fileData = System.IO.File.ReadAllText(file);
			Debug.Log (fileData);
			JSON jsondata = new JSON(fileData);
			Dictionary<string,string> dict=new Dictionary<string, string>();
			if (jsondata.ContainsKey("uid"))
			{
				filePath = jsondata["uid"].ToString();
				filePath = filePath.Substring(1, filePath.Length - 2);
				dict.Add("uid",filePath);
			}
			// Decrypt and its helpers only append to dycr, so clearing it keeps the previous key's
			// output out of the next one.
			dycr = string.Empty;
			filePath = string.Empty;
			if (jsondata.ContainsKey("inv")){
				  filePath = jsondata["inv"].ToString();
				  filePath = filePath.Substring(1, filePath.Length - 2);
				Decrypt(filePath);
				  dict.Add("inv", dycr);
				
			}
			dycr = string.Empty;
			filePath = string.Empty;
			if (jsondata.ContainsKey("pendingGiftCard"))
			{
				filePath = jsondata["pendingGiftCard"].ToString();
				// A value of two characters or fewer, such as an empty quoted string, is left out
				// of the output.
				if(filePath.Length > 2){
				filePath = filePath.Substring(1, filePath.Length - 2);
				dict.Add("pendingGiftCard",filePath);
				}
			}
			dycr = string.Empty;
			filePath = string.Empty;

				 if (jsondata.ContainsKey("pro1")){
					filePath = jsondata["pro1"].ToString();
					filePath = filePath.Substring(1, filePath.Length - 2);
					Decrypt(filePath);
					dict.Add("pro1",dycr);

				}
			string jsonString=CUtilities.DictionaryToJson(dict);
			Debug.Log(jsonString);
			System.IO.File.WriteAllText(newFilePath, jsonString);
		}
		else 
		{
				
		}
	}

	/// <summary>
	/// The first record is a run of int fields of any length, and each later record goes through
	/// Decrypt1. A field is decoded only if it doesn't parse as a number, so plain and encoded
	/// fields may be mixed.
	/// </summary>
	static void  Decrypt(string a_strArg)
	{
		string[] actions = a_strArg.Split(';');
		string[] data;
		int j;
		int cnt;
		data = actions[0].Split(',');
		int data1;
		for (cnt = 0; cnt < data.Length; cnt++)
		{
			if (!IsBase64Encoded(data[cnt])){
				data1 = int.Parse(data[cnt]);
			}
			else{
				data1 = getConvertedInt(data[cnt]);}
			dycr = dycr + data1 + ",";

		}
		dycr = dycr.Remove(dycr.Length-1,1);
		dycr += ";";
		// Stops before the last piece, the empty text after the final ';'. For example,
		// "1,2;a,b,c,d,e,f;" splits into three pieces and only index 1 reaches Decrypt1.
		for (j = 1; j < actions.Length-1; j++)
		{
			Decrypt1(actions[j]);
		}
	}

	/// <summary>
	/// Reads a six-field record: three longs, then three ints, ending with ';'.
	/// </summary>
	static void Decrypt1(string a_strArg)
	{

		string[] actions = a_strArg.Split(';');
		string[] data;
		data = actions[0].Split(',');
		long data1;
		if (!IsBase64Encoded(data[0])){
			data1 = long.Parse(data[0]);
		}
		else{
			data1 = getConvertedLong(data[0]);}
		dycr = dycr + data1 + ",";
		if (!IsBase64Encoded(data[1])){
			data1 = long.Parse(data[1]);
		}
		else{
			data1 = getConvertedLong(data[1]);}
		dycr = dycr + data1 + ",";
		if (!IsBase64Encoded(data[2])){
			data1 = long.Parse(data[2]);
		}
		else{
			data1 = getConvertedLong(data[2]);}
		dycr = dycr + data1 + ",";
		int data2;
		if (!IsBase64Encoded(data[3])){
			data2 = int.Parse(data[3]);
		}
		else{
			data2 = getConvertedInt(data[3]);}
		dycr = dycr + data2 + ",";
		if (!IsBase64Encoded(data[4])){
			data2 = int.Parse(data[4]);
		}
		else{
			data2 = getConvertedInt(data[4]);}
		dycr = dycr + data2 + ",";
		if (!IsBase64Encoded(data[5])){
			data2 = int.Parse(data[5]);
		}
		else{
			data2 = getConvertedInt(data[5]);}
		dycr = dycr + data2 + ";";
	}






	/// <summary>
	/// Mirrors LoadForDecrypt, but inv goes through Encrypt and pro1 through Encrypt2.
	/// </summary>
	public static void LoadForEncrypt(string a_strFileName,String newFilePath)
	{	
		String file = a_strFileName;
		string filePath = string.Empty;
		string fileData="";
		if (System.IO.File.Exists(file)) 
		{
			fileData = System.IO.File.ReadAllText(file);
			Debug.Log (file);
			JSON jsondata = new JSON(fileData);
			Dictionary<string,string> dict=new Dictionary<string, string>();

			if (jsondata.ContainsKey("uid"))
			{
				filePath = jsondata["uid"].ToString();
				filePath = filePath.Substring(1, filePath.Length - 2);
				dict.Add("uid",filePath);
			}
			dycr = string.Empty;
			filePath = string.Empty;

			if (jsondata.ContainsKey("inv")){
				filePath = jsondata["inv"].ToString();
				filePath = filePath.Substring(1, filePath.Length - 2);
				Encrypt(filePath);
				dict.Add("inv", dycr);

			}
			dycr = string.Empty;
			filePath = string.Empty;
			if (jsondata.ContainsKey("pendingGiftCard"))
			{
				filePath = jsondata["pendingGiftCard"].ToString();
				if(filePath.Length > 2){
				filePath = filePath.Substring(1, filePath.Length - 2);
				dict.Add("pendingGiftCard",filePath);
				}
			}
			dycr = string.Empty;
			filePath = string.Empty;

			 if (jsondata.ContainsKey("pro1")){
				filePath = jsondata["pro1"].ToString();
				filePath = filePath.Substring(1, filePath.Length - 2);
				Encrypt2(filePath);
				dict.Add("pro1",dycr);
                 }
			string jsonString=CUtilities.DictionaryToJson(dict);
			Debug.Log(jsonString);
			String jsonPath = newFilePath;
			System.IO.File.WriteAllText(jsonPath, jsonString);
		}
		else 
		{
				
		}
	}

	/// <summary>
	/// Encodes every field of the first pro1 record as a 4-byte int, then passes each later record
	/// to Encrypt1.
	/// </summary>
	static void  Encrypt2(string a_strArg)
	{
		string[] actions = a_strArg.Split(';');
		string[] data;
		int j;
		int cnt;
		data = actions[0].Split(',');
		int k;
		for (cnt = 0; cnt < data.Length; cnt++)
		{
			k = int.Parse(data[cnt]);
			
			String	data1 = getConvertedBase64(k);
			dycr=dycr+data1+",";
		}
		dycr = dycr.Remove(dycr.Length-1,1);
		dycr += ";";
		for (j = 1; j < actions.Length-1; j++)
		{
			Encrypt1(actions[j]);
		}
	}


	/// <summary>
	/// The first inv record must hold at least three fields, read as int, long and int. Any further
	/// fields are dropped.
	/// </summary>
	static void  Encrypt(string a_strArg)
	{
		string[] actions = a_strArg.Split(';');
		string[] data;
		data = actions[0].Split(',');
		int data3;
		data3 = int.Parse(data[0]);
		String data1 = getConvertedBase64(data3);
		dycr=dycr+data1+",";
		long data5 = long.Parse(data[1]);
		data1 = getConvertedBase64(data5);
		dycr=dycr+data1+",";
		data3 = int.Parse(data[2]);
		data1 = getConvertedBase64(data3);
		dycr=dycr+data1+";";
		for (int j = 1; j < actions.Length-1; j++)
		{
			Encrypt1(actions[j]);
		}
	}

	static void Encrypt1(string a_strArg)
	{

		string[] actions = a_strArg.Split(';');
		string[] data;
		data = actions[0].Split(',');
		String	data3 = getConvertedBase64(long.Parse(data[0]));
		dycr=dycr+data3+",";
		data3 = getConvertedBase64(long.Parse(data[1]));
		dycr=dycr+data3+",";
		data3 = getConvertedBase64(long.Parse(data[2]));
		dycr=dycr+data3+",";
		data3 = getConvertedBase64(int.Parse(data[3]));
		dycr=dycr+data3+",";
		data3 =getConvertedBase64(int.Parse(data[4]));
		dycr=dycr+data3+",";
		data3 = getConvertedBase64(int.Parse(data[5]));
		dycr=dycr+data3+";";
	}



	/// <summary>
	/// Writes the int as 4 big-endian bytes and Base64-encodes them, e.g. 12 → 00 00 00 0C →
	/// "AAAADA==".
	/// </summary>
	private static string getConvertedBase64(int str)
	{
		byte[] data =  BitConverter.GetBytes(str);
		if (BitConverter.IsLittleEndian)
			Array.Reverse(data);
		byte[] newarray = new byte[data.Length];
		data.CopyTo(newarray, 0);
		string str1 = System.Convert.ToBase64String(newarray);
		return str1;
	}

	/// <summary>
	/// Same for a long, using 8 bytes, e.g. 12 → "AAAAAAAAAAw=".
	/// </summary>
	private static string getConvertedBase64(long str)
	{
		byte[] data =  BitConverter.GetBytes(str);
		if (BitConverter.IsLittleEndian)
			Array.Reverse(data);
		byte[] newarray = new byte[data.Length];
		data.CopyTo(newarray, 0);
		string str1 = System.Convert.ToBase64String(newarray);
		return str1;
	}


	/// <summary>
	/// Any text that doesn't parse as a long counts as encoded, so a field made only of digits is
	/// always read as a plain number.
	/// </summary>
	private static bool IsBase64Encoded(String str)
	{
		
		long data;
			return !long.TryParse(str, out data);
		
	
		}

	/// <summary>
	/// Reverses getConvertedBase64: decodes, restores host byte order and reads an Int32, e.g.
	/// "AAAADA==" → 12.
	/// </summary>
	private static int getConvertedInt(String str)
	{
	
		byte[] data = System.Convert.FromBase64String(str);
		if (BitConverter.IsLittleEndian)
			Array.Reverse(data);
		
		return BitConverter.ToInt32(data, 0);
	}

	private static long getConvertedLong(String str)
	{
	
		byte[] data = System.Convert.FromBase64String(str);
		if (BitConverter.IsLittleEndian)
			Array.Reverse(data);
		return BitConverter.ToInt64(data, 0);
	}




}
