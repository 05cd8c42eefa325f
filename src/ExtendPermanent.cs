/*
 * Saves and loads objects with BinaryFormatter in files under Application.persistentDataPath with
 * a .dat extension. Each file is named after a Permanent value, optionally prefixed by a
 * parameter; the Permanent overloads build that name and pass it to the string versions.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public static class ExtendPermanent{

	private const string pathSeparator = "/";
	private const string extension = ".dat";

    public static void save(this Permanent fileName, object toSave){
        save(fileName.ToString(),toSave);
    }


    public static void save(this Permanent fileName, object parameter,object toSave){
        save(parameter.ToString()+fileName.ToString(),toSave);
    }


    public static void save(string fileName, object toSave){
        BinaryFormatter bFormatter = new BinaryFormatter();
			FileStream file = null;

		if (File.Exists (getPersistentFilePath (fileName)))
			file = File.Open (getPersistentFilePath (fileName), FileMode.Open);
		else
			file = File.Create (getPersistentFilePath (fileName));

		try {
			bFormatter.Serialize(file, toSave);
		} finally {
			file.Close();
		}
    }
    

    public static T load<T>(this Permanent fileName){ 
        return load<T>(fileName.ToString());
    }



	public static T loadOrDeclare<T>(this Permanent fileName) where T : new(){

		T retval = load<T> (fileName.ToString ());

		// For reference types, a missing file yields null here and a fresh T replaces it; for
		// value types this check never succeeds.
		if (retval == null)
			retval = new T ();

		return retval;
	}


    public static T load<T>(this Permanent fileName, object parameter){
        return load<T>(parameter.ToString()+fileName.ToString());
    }


	/// <summary>
	/// Returns default(T) when the file is missing; a deserialization failure still propagates
	/// after the stream is closed.
	/// </summary>
	public static T load<T>(string fileName){
		T retval = default(T);
		if (File.Exists (getPersistentFilePath (fileName))) {
			BinaryFormatter bFormatter = new BinaryFormatter ();
			FileStream file = File.Open (getPersistentFilePath (fileName), FileMode.Open);
			try {
				retval = (T)bFormatter.Deserialize (file);
			} finally {
				file.Close ();
			}
		}
		return retval;
	}


	/// <summary>
	/// For example, fileName "scores" gives persistentDataPath + "/scores.dat".
	/// </summary>
	public static string getPersistentFilePath(string fileName){
		return Application.persistentDataPath + pathSeparator + fileName + extension;
	}
}
