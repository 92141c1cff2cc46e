using Microsoft.Win32;
using System;

namespace EvlaBex
{
	/// <summary>
	/// Wrapper around a registry key with typed value access.
	/// </summary>
	public class RegistryFolder : IDisposable
	{
		private RegistryKey key;

		/// <summary>
		/// Opens the registry key specified under the local machine hive, creating it if requested
		/// </summary>
		public static RegistryFolder FolderFromLocalMachine(string name , bool writeable = true, bool create = true)
		{
			return new RegistryFolder(name, writeable, create);
		}

		/// <summary>
		/// Opens the registry key specified under the classes root, creating it if requested
		/// </summary>
		public static RegistryFolder FolderFromClasses(string name, bool writeable = true, bool create = true)
		{
			return new RegistryFolder(Registry.ClassesRoot, name, writeable, create);
		}

		/// <summary>
		/// Opens the registry key specified under the current user hive, creating it if requested
		/// </summary>
		public static RegistryFolder FolderFromUser(string name, bool writeable = true, bool create = true)
		{
			return new RegistryFolder(Registry.CurrentUser, name, writeable, create);
		}

		/// <summary>
		/// Opens the registry key specified under the current config hive, creating it if requested
		/// </summary>
		public static RegistryFolder FolderFromConfig(string name, bool writeable = true, bool create = true)
		{
            return new RegistryFolder(Registry.CurrentConfig, name, writeable, create);
		}

		/// <summary>
		/// Constructor. Opens the registry key specified under the local machine hive, creating it if requested
		/// </summary>
		protected RegistryFolder(string name, bool writeable = true, bool create = true)
            : this(Registry.LocalMachine, name, writeable, create)
		{
		}

		/// <summary>
		/// Constructor. Opens the registry key specified, creating it if requested; the folder is invalid if this fails
		/// </summary>
		private RegistryFolder(RegistryKey baseKey, string name, bool writeable = true, bool create = true)
		{
			try
			{
				key = baseKey.OpenSubKey(name, writeable);
				if (key == null && create)
				{
					// CreateSubKey always opens the key writable, whatever the writeable argument
					// was.
					key = baseKey.CreateSubKey(name);
				}
			}
			catch (Exception)
			{
				key = null;
			}
		}

		/// <summary>
		/// interface funciton - calls the same as Close
		/// </summary>
		public void Dispose()
		{
			Close();
		}

		/// <summary>
		/// Close the object and relase underlying windows resources
		/// </summary>
		public void Close()
		{
			if (key != null)
			{
				key.Close();
				key = null;
			}
		}

		/// <summary>
		/// Save any values to the registry
		/// </summary>
		public void Save()
		{
			key.Flush();
		}

		/// <summary>
		/// Delete the subfolder, either recursively or just this 
		/// </summary>
		public void DeleteSubFolder(string name, bool isTree = true)
		{
			if (isTree)
			{
				key.DeleteSubKeyTree(name, false);
			}
			else
			{
				key.DeleteSubKey(name, false);
			}
		}

		/// <summary>
		/// Is the object valid or not
		/// </summary>
		public bool Valid
		{
			get { return key != null; }
		}

		/// <summary>
		/// Get a string value
		/// </summary>
		public string GetString(string name, string defVal = "")
		{
			// The cast throws InvalidCastException if the existing value is not a string, for
			// example a DWORD written by SetInt.
			return (string)key.GetValue(name, defVal);
		}

		/// <summary>
		/// Set a string value, can be readback as string or int
		/// </summary>
		public void SetString(string name, string value)
		{
			key.SetValue(name, value, RegistryValueKind.String);
		}

		/// <summary>
		/// Get boolean value
		/// </summary>
		public bool GetBool(string name, bool defVal)
		{
			string defString = defVal ? "1" : "0";

			string result = GetString(name, defString);
			// Only an exact "1" counts as true; "True", "yes" or a DWORD 1 all read as false.
			return (String.CompareOrdinal(result, "1") == 0);
		}

		/// <summary>
		/// Set boolean value
		/// </summary>
		public void SetBool(string name, bool value)
		{
            SetString(name, value ? "1" : "0");
		}
		/// <summary>
		/// Get an integer value
		/// </summary>
		public int GetInt(string name, int defVal)
		{
			// GetValue returns null for a missing value, so defVal is kept; value types other than
			// string and int also keep defVal.
			var result = key.GetValue(name);
			int value = defVal;
			
			if (result != null)
			{
                if (result is string)
                {	// login parameters
                    // TryParse zeroes value on failure, so the default has to be reassigned.
                    if (!int.TryParse(result.ToString(), out value))
                    {
                        value = defVal;
                    }
                }
                else if (result is int)
                {
                    value = (int)result;
                }
			}
			return value;
		}

		public void SetInt(string name, int value)
		{
			// Ints are written as DWORD, while GetInt also accepts older string values such as
			// "10".
			key.SetValue(name, value, RegistryValueKind.DWord);
		}
		
		/// <summary>
		/// Get the default value of the current folder
		/// </summary>
		public string DefaultString
		{
			get { return GetDefaultString(""); }
		}

		/// <summary>
		/// Get the default value of the current folder with a default
		/// </summary>
		public string GetDefaultString(string defValue)
		{
			// A null name addresses the key's unnamed default value.
			return GetString(null, defValue);
		}

		/// <summary>
		/// Set the default value of the current folder
		/// </summary>
		public void SetDefault(string value)
		{
			key.SetValue(null, value);
		}

		/// <summary>
		/// Delete a value
		/// </summary>
		public void DeleteValue(string name)
		{
            key.DeleteValue(name, false);
		}
	}
}
