/*
 * Stores named int, bool, string and float values in four binary files under the app's persistent
 * data folder, one file per value type, written with BinaryFormatter. Every setter reads the whole
 * file into a list wrapper, updates or appends the entry with a matching name, and writes the
 * wrapper back. Every getter reads the file and returns the stored value, or a type default when
 * the file or name is missing. An iPhone or OSX player uses one set of paths and every other
 * platform uses another, so the two branches of each method never share data.
 */
using UnityEngine;

using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
/// <summary>
/// The component only manages its own lifetime; all the storage work is done by static methods,
/// which never read instance and so can be called whether or not this component exists in a scene.
/// </summary>
public class SaveLoad : MonoBehaviour
{
    /// <summary>
    /// Holds the first SaveLoad that ran Awake; later copies compare against it and destroy
    /// themselves.
    /// </summary>
    public static SaveLoad instance;
    /// <summary>
    /// On iPhone and OSX players this sets a Mono environment variable before doing anything else,
    /// then keeps one instance alive across scene loads.
    /// </summary>
    void Awake()         
         {
            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
            {
                // Sets the Mono option that selects its reflection-based serializer for
                // BinaryFormatter; only the iPhone and OSX branches of the static methods run
                // under this setting.
                System.Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
            }
         
                // The first instance to wake is kept and marked DontDestroyOnLoad, so it survives
                // scene changes; any later one, such as a copy placed in a scene that is loaded
                // again, destroys its whole GameObject.
                if (instance == null) 
                {
                     instance = this;
                     DontDestroyOnLoad(gameObject);
                } 
                else if(instance != this)
                {
                    Destroy(gameObject);
                }
            }
    /// <summary>
    /// Removes all four data files, after which every getter returns its default (0, false, empty
    /// string, 0) until a setter creates the file again.
    /// </summary>
    public static void DeleteAll()
    {
        print("DeleteAll");
        // The iPhone and OSX branch inserts "/" between the folder and the file name; the other
        // branch appends the name directly to the folder path string, so the two branches address
        // different files.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            File.Delete(Application.persistentDataPath + "/IntData");
            File.Delete(Application.persistentDataPath + "/BoolData");
            File.Delete(Application.persistentDataPath + "/StringData");
            File.Delete(Application.persistentDataPath + "/FloatData");
            // Runs only if the int file is still present after the delete call; it then loads
            // every int entry, keeps its name, and writes it back with the value -1.
            if (File.Exists(Application.persistentDataPath + "/IntData"))
            {
                FileStream file1 = File.Open(Application.persistentDataPath + "/IntData", FileMode.Open);
                BinaryFormatter bf1 = new BinaryFormatter();
                IntList il = (IntList)bf1.Deserialize(file1);
                file1.Close();
                for (int j = 0; j < il.SaveInt.Count; j++)
                {
                    // After this loop, GetInt for any stored name returns -1 instead of the usual
                    // default of 0 for an absent name.
                    il.SaveInt[j].Val = -1;
                }
                file1 = File.Open(Application.persistentDataPath + "/IntData", FileMode.Open);
                bf1 = new BinaryFormatter();
                bf1.Serialize(file1, il);
                file1.Close();
            }
        }
        else
        {
            // Same sequence as the branch above, using the paths with no separator that every
            // setter and getter on these platforms also uses.
            File.Delete(Application.persistentDataPath + "IntData");
            File.Delete(Application.persistentDataPath + "BoolData");
            File.Delete(Application.persistentDataPath + "StringData");
            File.Delete(Application.persistentDataPath + "FloatData");
            if (File.Exists(Application.persistentDataPath + "IntData"))
            {
                FileStream file1 = File.Open(Application.persistentDataPath + "IntData", FileMode.Open);
                BinaryFormatter bf1 = new BinaryFormatter();
                IntList il = (IntList)bf1.Deserialize(file1);
                file1.Close();
                for (int j = 0; j < il.SaveInt.Count; j++)
                {
                    il.SaveInt[j].Val = -1;
                }
                file1 = File.Open(Application.persistentDataPath + "IntData", FileMode.Open);
                bf1 = new BinaryFormatter();
                bf1.Serialize(file1, il);
                file1.Close();
            }
        }
    }
    /// <summary>
    /// Top-level object written to the int file; BinaryFormatter records type and field names, so
    /// renaming this class, its field, or the nested SaveInt makes existing files unreadable.
    /// </summary>
    [System.Serializable]
    public class IntList
    {
        public List<SaveInt> SaveInt = new List<SaveInt>();
    }
    /// <summary>
    /// One name and value pair in the int file; names are compared with ==, so matching is
    /// case-sensitive and exact.
    /// </summary>
    [System.Serializable]
    public class SaveInt
    {
        public string Name;
        public int Val;
    }
    /// <summary>
    /// Upserts one int. Example: with no file, SetInt("a", 5) creates [a=5]; SetInt("b", 2) gives
    /// [a=5, b=2]; SetInt("a", 7) gives [a=7, b=2].
    /// </summary>
    public static void SetInt(string Name, int V)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            // Read-modify-write: the whole list is deserialized and the stream closed before the
            // same path is reopened for writing.
            if (File.Exists(Application.persistentDataPath + "/IntData"))
            {
                FileStream file1 = File.Open(Application.persistentDataPath + "/IntData", FileMode.Open);
                BinaryFormatter bf1 = new BinaryFormatter();
                IntList il = (IntList)bf1.Deserialize(file1);
                file1.Close();
                List<SaveInt> SL = il.SaveInt;
                SaveInt s = new SaveInt();
                bool Found = false;
                // The loop does not stop at the first match, so if a name is stored more than
                // once, every copy receives the new value.
                for (int i = 0; i < SL.Count; i++)
                {
                    if (SL[i].Name == Name)
                    {
                        SL[i].Val = V;
                        Found = true;
                    }
                }
                // The new entry is only added when no name matched, so repeated calls with one
                // name keep a single entry.
                if (!Found)
                {
                    s.Name = Name;
                    s.Val = V;
                    SL.Add(s);
                }
                il.SaveInt = SL;
                // Reopened with FileMode.Open, so the new serialized list is written from the
                // start of the existing file.
                file1 = File.Open(Application.persistentDataPath + "/IntData", FileMode.Open);
                bf1 = new BinaryFormatter();
                bf1.Serialize(file1, il);
                file1.Close();
            }
            else
            {
                // First write for this type: the file is created holding a one-entry list.
                FileStream file1 = File.Create(Application.persistentDataPath + "/IntData");
                SaveInt s = new SaveInt();
                s.Name = Name;
                s.Val = V;
                IntList il = new IntList();
                il.SaveInt.Add(s);
                BinaryFormatter bf1 = new BinaryFormatter();
                bf1.Serialize(file1, il);
                file1.Close();
            }
        }
        else
        {
            // Same update-or-append logic as above, on the path with no separator.
            if (File.Exists(Application.persistentDataPath + "IntData"))
            {
                FileStream file1 = File.Open(Application.persistentDataPath + "IntData", FileMode.Open);
                BinaryFormatter bf1 = new BinaryFormatter();
                IntList il = (IntList)bf1.Deserialize(file1);
                file1.Close();
                List<SaveInt> SL = il.SaveInt;
                SaveInt s = new SaveInt();
                bool Found = false;
                for (int i = 0; i < SL.Count; i++)
                {
                    if (SL[i].Name == Name)
                    {
                        SL[i].Val = V;
                        Found = true;
                    }
                }
                if (!Found)
                {
                    s.Name = Name;
                    s.Val = V;
                    SL.Add(s);
                }
                il.SaveInt = SL;
                file1 = File.Open(Application.persistentDataPath + "IntData", FileMode.Open);
                bf1 = new BinaryFormatter();
                bf1.Serialize(file1, il);
                file1.Close();
            }
            else
            {
                FileStream file1 = File.Create(Application.persistentDataPath + "IntData");
                SaveInt s = new SaveInt();
                s.Name = Name;
                s.Val = V;
                IntList il = new IntList();
                il.SaveInt.Add(s);
                BinaryFormatter bf1 = new BinaryFormatter();
                bf1.Serialize(file1, il);
                file1.Close();
            }
        }
    }

    /// <summary>
    /// Returns the stored int for Name, or 0 when the file is missing or no entry matches; a stored
    /// 0 and an absent name give the same result.
    /// </summary>
    public static int GetInt(string Name)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            // Default returned unchanged when the file does not exist.
            int Value = 0;
            if (File.Exists(Application.persistentDataPath + "/IntData"))
            {
                FileStream file1 = File.Open(Application.persistentDataPath + "/IntData", FileMode.Open);
                BinaryFormatter bf1 = new BinaryFormatter();
                IntList il = (IntList)bf1.Deserialize(file1);
                file1.Close();

                // Scans the entire list without breaking, so if the name appears more than once,
                // the last entry's value is returned.
                for (int i = 0; i < il.SaveInt.Count; i++)
                {

                    if (il.SaveInt[i].Name == Name)
                    {
                        Value = il.SaveInt[i].Val;
                    }
                }
            }
            return Value;
           
        }
        else
        {
            int Value = 0;
            if (File.Exists(Application.persistentDataPath + "IntData"))
            {
                FileStream file1 = File.Open(Application.persistentDataPath + "IntData", FileMode.Open);
                BinaryFormatter bf1 = new BinaryFormatter();
                IntList il = (IntList)bf1.Deserialize(file1);
                file1.Close();

                for (int i = 0; i < il.SaveInt.Count; i++)
                {

                    if (il.SaveInt[i].Name == Name)
                    {
                        Value = il.SaveInt[i].Val;
                    }
                }
            }
            return Value;
            
        }

    }


    /// <summary>
    /// Top-level object for the bool file; it follows the same layout and rename rule as IntList.
    /// </summary>
    [System.Serializable]
    public class BoolList
    {
        public List<Savebool> SaveBool = new List<Savebool>();
    }
    /// <summary>
    /// One name and bool pair; the field names, like those of the other entry types, are part of
    /// the serialized file format.
    /// </summary>
    [System.Serializable]
    public class Savebool
    {
        public string Name;
        public bool Val;
    }
    /// <summary>
    /// Upserts one bool, with the same read, update or append, and write order as SetInt; it also
    /// prints a log line for each of the found, added, and file-created cases.
    /// </summary>
    public static void SetBool(string Name, bool V)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            if (File.Exists(Application.persistentDataPath + "/BoolData"))
            {
                FileStream file1 = File.Open(Application.persistentDataPath + "/BoolData", FileMode.Open);
                BinaryFormatter bf1 = new BinaryFormatter();
                BoolList bl = (BoolList)bf1.Deserialize(file1);
                file1.Close();
                List<Savebool> SL = bl.SaveBool;
                Savebool s = new Savebool();
                bool Found = false;
                for (int i = 0; i < SL.Count; i++)
                {
                    if (SL[i].Name == Name)
                    {
                        SL[i].Val = V;
                        // Logged once per matching entry, so a name stored twice logs twice.
                        print("Find Name and Save New v");
                        Found = true;
                    }
                }
                if (!Found)
                {
                    s.Name = Name;
                    s.Val = V;
                    SL.Add(s);
                    print("Name not exist so Save New name & v");
                }
                bl.SaveBool = SL;
                file1 = File.Open(Application.persistentDataPath + "/BoolData", FileMode.Open);
                bf1 = new BinaryFormatter();
                bf1.Serialize(file1, bl);
                file1.Close();
            }
            else
            {
                // Printed on the first SetBool for this path, just before the file is created.
                print("File Not Exists");
                FileStream file1 = File.Create(Application.persistentDataPath + "/BoolData");
                Savebool s = new Savebool();
                s.Name = Name;
                s.Val = V;
                BoolList bl = new BoolList();
                bl.SaveBool.Add(s);
                BinaryFormatter bf1 = new BinaryFormatter();
                bf1.Serialize(file1, bl);
                file1.Close();
            }
        }
        else
        {
            if (File.Exists(Application.persistentDataPath + "BoolData"))
            {
                FileStream file1 = File.Open(Application.persistentDataPath + "BoolData", FileMode.Open);
                BinaryFormatter bf1 = new BinaryFormatter();
                BoolList bl = (BoolList)bf1.Deserialize(file1);
                file1.Close();
                List<Savebool> SL = bl.SaveBool;
                Savebool s = new Savebool();
                bool Found = false;
                for (int i = 0; i < SL.Count; i++)
                {
                    if (SL[i].Name == Name)
                    {
                        SL[i].Val = V;
                        print("Find Name and Save New v");
                        Found = true;
                    }
                }
                if (!Found)
                {
                    s.Name = Name;
                    s.Val = V;
                    SL.Add(s);
                    print("Name not exist so Save New name & v");
                }
                bl.SaveBool = SL;
                file1 = File.Open(Application.persistentDataPath + "BoolData", FileMode.Open);
                bf1 = new BinaryFormatter();
                bf1.Serialize(file1, bl);
                file1.Close();
            }
            else
            {
                print("File Not Exists");
                FileStream file1 = File.Create(Application.persistentDataPath + "BoolData");
                Savebool s = new Savebool();
                s.Name = Name;
                s.Val = V;
                BoolList bl = new BoolList();
                bl.SaveBool.Add(s);
                BinaryFormatter bf1 = new BinaryFormatter();
                bf1.Serialize(file1, bl);
                file1.Close();
            }
        }
    }
    /// <summary>
    /// Returns the stored bool for Name, or false when the file or name is missing, so false cannot
    /// be told apart from an unset name.
    /// </summary>
    public static bool GetBool(string Name)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            bool B = false;
            if (File.Exists(Application.persistentDataPath + "/BoolData"))
            {
                FileStream file1 = File.Open(Application.persistentDataPath + "/BoolData", FileMode.Open);
                BinaryFormatter bf1 = new BinaryFormatter();
                BoolList bl = (BoolList)bf1.Deserialize(file1);
                file1.Close();

                for (int i = 0; i < bl.SaveBool.Count; i++)
                {

                    if (bl.SaveBool[i].Name == Name)
                    {
                        // With no break in the loop, the last matching entry wins.
                        B = bl.SaveBool[i].Val;
                    }
                }
            }
            return B;
        }
        else
        {
            bool B = false;
            if (File.Exists(Application.persistentDataPath + "BoolData"))
            {
                FileStream file1 = File.Open(Application.persistentDataPath + "BoolData", FileMode.Open);
                BinaryFormatter bf1 = new BinaryFormatter();
                BoolList bl = (BoolList)bf1.Deserialize(file1);
                file1.Close();

                for (int i = 0; i < bl.SaveBool.Count; i++)
                {

                    if (bl.SaveBool[i].Name == Name)
                    {
                        B = bl.SaveBool[i].Val;
                    }
                }
            }
            return B;
        }
       
    }

    /// <summary>
    /// Top-level object for the string file; it follows the same layout as the other list wrappers.
    /// </summary>
    [System.Serializable]
    public class StringList
    {
        public List<SaveString> SaveString = new List<SaveString>();
    }
    /// <summary>
    /// One name and string value; Val may be stored as null if SetString is called with null.
    /// </summary>
    [System.Serializable]
    public class SaveString
    {
        public string Name;
        public string Val;
    }
    /// <summary>
    /// Upserts one string using the same steps as SetInt; V is stored as given, so a null value is
    /// written and later returned by GetString as null rather than empty.
    /// </summary>
    public static void SetString(string Name, string V)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            if (File.Exists(Application.persistentDataPath + "/StringData"))
            {
                FileStream file1 = File.Open(Application.persistentDataPath + "/StringData", FileMode.Open);
                BinaryFormatter bf1 = new BinaryFormatter();
                StringList il = (StringList)bf1.Deserialize(file1);
                file1.Close();
                List<SaveString> SL = il.SaveString;
                SaveString s = new SaveString();
                bool Found = false;
                for (int i = 0; i < SL.Count; i++)
                {
                    if (SL[i].Name == Name)
                    {
                        SL[i].Val = V;
                        Found = true;
                    }
                }
                if (!Found)
                {
                    s.Name = Name;
                    s.Val = V;
                    SL.Add(s);
                }
                il.SaveString = SL;
                file1 = File.Open(Application.persistentDataPath + "/StringData", FileMode.Open);
                bf1 = new BinaryFormatter();
                bf1.Serialize(file1, il);
                file1.Close();
            }
            else
            {
                FileStream file1 = File.Create(Application.persistentDataPath + "/StringData");
                SaveString s = new SaveString();
                s.Name = Name;
                s.Val = V;
                StringList il = new StringList();
                il.SaveString.Add(s);
                BinaryFormatter bf1 = new BinaryFormatter();
                bf1.Serialize(file1, il);
                file1.Close();
            }
        }
        else
        {
            if (File.Exists(Application.persistentDataPath + "StringData"))
            {
                FileStream file1 = File.Open(Application.persistentDataPath + "StringData", FileMode.Open);
                BinaryFormatter bf1 = new BinaryFormatter();
                StringList il = (StringList)bf1.Deserialize(file1);
                file1.Close();
                List<SaveString> SL = il.SaveString;
                SaveString s = new SaveString();
                bool Found = false;
                for (int i = 0; i < SL.Count; i++)
                {
                    if (SL[i].Name == Name)
                    {
                        SL[i].Val = V;
                        Found = true;
                    }
                }
                if (!Found)
                {
                    s.Name = Name;
                    s.Val = V;
                    SL.Add(s);
                }
                il.SaveString = SL;
                file1 = File.Open(Application.persistentDataPath + "StringData", FileMode.Open);
                bf1 = new BinaryFormatter();
                bf1.Serialize(file1, il);
                file1.Close();
            }
            else
            {
                FileStream file1 = File.Create(Application.persistentDataPath + "StringData");
                SaveString s = new SaveString();
                s.Name = Name;
                s.Val = V;
                StringList il = new StringList();
                il.SaveString.Add(s);
                BinaryFormatter bf1 = new BinaryFormatter();
                bf1.Serialize(file1, il);
                file1.Close();
            }
        }
    }
    /// <summary>
    /// Returns the stored string for Name, or string.Empty when the file is missing or no entry
    /// matches.
    /// </summary>
    public static string GetString(string Name)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            string Value = string.Empty;
            if (File.Exists(Application.persistentDataPath + "/StringData"))
            {
                FileStream file1 = File.Open(Application.persistentDataPath + "/StringData", FileMode.Open);
                BinaryFormatter bf1 = new BinaryFormatter();
                StringList il = (StringList)bf1.Deserialize(file1);
                file1.Close();

                // Found only drives the log message below; the returned value does not depend on
                // it.
                bool Found = false;
                for (int i = 0; i < il.SaveString.Count; i++)
                {

                    if (il.SaveString[i].Name == Name)
                    {
                        Value = il.SaveString[i].Val;
                        Found = true;
                    }
                }

                // The "String Not Exist" log is only printed on the iPhone and OSX branch, and
                // only when the file exists but holds no matching name.
                if (!Found)
                {

                    print("String Not Exist");
                }
            }
            return Value;
        }
        else
        {
            // This branch returns the same defaults but logs nothing for a missing name.
            string Value = string.Empty;
            if (File.Exists(Application.persistentDataPath + "StringData"))
            {
                FileStream file1 = File.Open(Application.persistentDataPath + "StringData", FileMode.Open);
                BinaryFormatter bf1 = new BinaryFormatter();
                StringList il = (StringList)bf1.Deserialize(file1);
                file1.Close();

                for (int i = 0; i < il.SaveString.Count; i++)
                {

                    if (il.SaveString[i].Name == Name)
                    {
                        Value = il.SaveString[i].Val;
                    }
                }
            }
            return Value;
        }

    }


    /// <summary>
    /// Top-level object for the float file; it follows the same layout as the other list wrappers.
    /// </summary>
    [System.Serializable]
    public class FloatList
    {
        public List<SaveFloat> SaveFloat = new List<SaveFloat>();
    }
    /// <summary>
    /// One name and float value in the float file.
    /// </summary>
    [System.Serializable]
    public class SaveFloat
    {
        public string Name;
        public float Val;
    }
    /// <summary>
    /// Upserts one float with the same steps as SetInt; for example, SetFloat("v", 0.5f) and then
    /// SetFloat("v", 0.8f) leave a single entry with value 0.8.
    /// </summary>
    public static void SetFloat(string Name, float V)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            if (File.Exists(Application.persistentDataPath + "/FloatData"))
            {
                FileStream file1 = File.Open(Application.persistentDataPath + "/FloatData", FileMode.Open);
                BinaryFormatter bf1 = new BinaryFormatter();
                FloatList Fl = (FloatList)bf1.Deserialize(file1);
                file1.Close();
                List<SaveFloat> SL = Fl.SaveFloat;
                SaveFloat s = new SaveFloat();
                bool Found = false;
                for (int i = 0; i < SL.Count; i++)
                {
                    if (SL[i].Name == Name)
                    {
                        SL[i].Val = V;
                        Found = true;
                    }
                }
                if (!Found)
                {
                    s.Name = Name;
                    s.Val = V;
                    SL.Add(s);
                }
                Fl.SaveFloat = SL;
                // As in the other setters, the existing file is reopened with FileMode.Open for
                // the rewrite rather than recreated.
                file1 = File.Open(Application.persistentDataPath + "/FloatData", FileMode.Open);
                bf1 = new BinaryFormatter();
                bf1.Serialize(file1, Fl);
                file1.Close();
            }
            else
            {
                FileStream file1 = File.Create(Application.persistentDataPath + "/FloatData");
                SaveFloat s = new SaveFloat();
                s.Name = Name;
                s.Val = V;
                FloatList il = new FloatList();
                il.SaveFloat.Add(s);
                BinaryFormatter bf1 = new BinaryFormatter();
                bf1.Serialize(file1, il);
                file1.Close();
            }
        }
        else
        {
            if (File.Exists(Application.persistentDataPath + "FloatData"))
            {
                FileStream file1 = File.Open(Application.persistentDataPath + "FloatData", FileMode.Open);
                BinaryFormatter bf1 = new BinaryFormatter();
                FloatList Fl = (FloatList)bf1.Deserialize(file1);
                file1.Close();
                List<SaveFloat> SL = Fl.SaveFloat;
                SaveFloat s = new SaveFloat();
                bool Found = false;
                for (int i = 0; i < SL.Count; i++)
                {
                    if (SL[i].Name == Name)
                    {
                        SL[i].Val = V;
                        Found = true;
                    }
                }
                if (!Found)
                {
                    s.Name = Name;
                    s.Val = V;
                    SL.Add(s);
                }
                Fl.SaveFloat = SL;
                file1 = File.Open(Application.persistentDataPath + "FloatData", FileMode.Open);
                bf1 = new BinaryFormatter();
                bf1.Serialize(file1, Fl);
                file1.Close();
            }
            else
            {
                FileStream file1 = File.Create(Application.persistentDataPath + "FloatData");
                SaveFloat s = new SaveFloat();
                s.Name = Name;
                s.Val = V;
                FloatList il = new FloatList();
                il.SaveFloat.Add(s);
                BinaryFormatter bf1 = new BinaryFormatter();
                bf1.Serialize(file1, il);
                file1.Close();
            }
        }
    }
    /// <summary>
    /// Returns the stored float for Name, or 0 when the file or name is missing; with duplicate
    /// names, the last matching entry is returned.
    /// </summary>
    public static float GetFloat(string Name)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            // This default is returned when nothing matches, the same value a caller would get if
            // 0 had been stored.
            float F = 0;
            if (File.Exists(Application.persistentDataPath + "/FloatData"))
            {
                FileStream file1 = File.Open(Application.persistentDataPath + "/FloatData", FileMode.Open);
                BinaryFormatter bf1 = new BinaryFormatter();
                FloatList bl = (FloatList)bf1.Deserialize(file1);
                file1.Close();

                for (int i = 0; i < bl.SaveFloat.Count; i++)
                {

                    if (bl.SaveFloat[i].Name == Name)
                    {
                        F = bl.SaveFloat[i].Val;
                    }
                }
            }
            return F;
        }
        else
        {
            float F = 0;
            if (File.Exists(Application.persistentDataPath + "FloatData"))
            {
                FileStream file1 = File.Open(Application.persistentDataPath + "FloatData", FileMode.Open);
                BinaryFormatter bf1 = new BinaryFormatter();
                FloatList bl = (FloatList)bf1.Deserialize(file1);
                file1.Close();

                for (int i = 0; i < bl.SaveFloat.Count; i++)
                {

                    if (bl.SaveFloat[i].Name == Name)
                    {
                        F = bl.SaveFloat[i].Val;
                    }
                }
            }
            return F;
        }
     
    }
   
}
