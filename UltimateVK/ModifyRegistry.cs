using System;

using Microsoft.Win32;

using System.Windows.Forms;

// Helper class for changing registry values.

namespace UltimateVK
{
    /// <summary>
    /// Ability to set and change the registry values
    /// </summary>
    public class ModifyRegistry
    {
        /// <summary>
        /// A property to show or hide error messages 
        /// (default = false)
        /// </summary>
        public bool ShowError
        {
            get { return showError; }
            set { showError = value; }
        }

        /// <summary>
        /// A property to set the SubKey value
        /// (default = "SOFTWARE\" + Application.ProductName.ToUpper())
        /// </summary>
        public string SubKey
        {
            get { return subKey; }
            set { subKey = value; }
        }


        /// <summary>
        /// A property to set the BaseRegistryKey value.
        /// (default = Registry.CurrentUser)
        /// </summary>
        public RegistryKey BaseRegistryKey
        {
            get { return baseRegistryKey; }
            set { baseRegistryKey = value; }
        }

        /// <summary>
        /// To read all the subKeys of a given subkeys folder.
        /// Make sure you call BaseRegistryKey and SubKey properties
        /// before hand with the correct paths
        /// </summary>
        /// <returns>All the subKeys of the current subKeys subkeys folder</returns>
        public string[] ReadFolder()
        {
            // Every member reads BaseRegistryKey and SubKey, which default to
            // HKCU\SOFTWARE\<product name in upper case>.
            RegistryKey rk = BaseRegistryKey;
            RegistryKey sk1 = rk.OpenSubKey(subKey);

            // If the RegistryKey exists ...
            if (sk1 == null)
            {
                // A missing key returns null, the same as a read failure, so callers cannot tell
                // the two apart.
                return null;
            }
            else
            {
                try
                {
                    string[] skNames = sk1.GetSubKeyNames();
                    return skNames;
                }
                catch (Exception e)
                {
                    ShowErrorMessage(e, "Reading registry " + subKey.ToUpper());
                    return null;
                }
                finally
                {
                    sk1.Close();
                }
            }
        }

        /// <summary>
        /// To read a registry key.
        /// Make sure you call BaseRegistryKey and SubKey properties
        /// before hand with the correct paths
        /// </summary>
        /// <param name="keyName">Name of the key you'd like to read</param>
        /// <returns>The key value / null if failed</returns>
        public string Read(string KeyName)
        {
            // Opening the registry key
            RegistryKey rk = baseRegistryKey;
            // Open a subKey as read-only
            RegistryKey sk1 = rk.OpenSubKey(subKey);
            // If the RegistryKey exists I read it.

            

            if (sk1 == null)
            {
               // A key that does not exist yet, as on a fresh install, gives null rather than an
               // exception.
               return null; 
                // if the KeyKame passed is valid, then process otherwise return null. This is needed to fix newly installed versions that has a null value.
                    
            }
            else
            {
                try
                {
                    string strKeyName = "";
                

                    // Names are stored upper-case by Write, so reads must also be upper-case to
                    // match. Text after an "=" is dropped, so "PERCENT=29" reads the value
                    // PERCENT.
                    strKeyName = KeyName.ToUpper();
                    if (strKeyName.IndexOf("=") >= 0)
                    {
                        string[] strFull;
                        char[] c = "=".ToCharArray();
                        strFull = strKeyName.Split(c);
                        strKeyName = strFull[0];
                    }


                        // A value that is absent converts to an empty string, not null.
                        return Convert.ToString(sk1.GetValue(strKeyName));
                    
                }
                catch (Exception e)
                {
                  

                    ShowErrorMessage(e, "Reading registry " + KeyName.ToUpper());
                   
                    return null;
                    
                }
                finally
                {
                    sk1.Close();
                }
            }

        }

        /// <summary>
        /// To write a registry key.
        /// Make sure you call BaseRegistryKey and SubKey properties
        /// before hand with the correct paths
        /// </summary>
        /// <param name="keyName">Key name</param>
        /// <param name="Value">Value</param>
        /// <returns>true on success or false on failure</returns>
        public bool Write(string KeyName, object Value)
        {
            // Input format is value, optionally followed by "|" and a type, e.g. "29=|DWORD". Any
            // "=" switches on type parsing. Without a "|" the type is unstated and the value is
            // written as a string.
            try
            {
                

                // Setting
                Value = Value.ToString();
                // Removes doubled quote pairs from the text before parsing.
                Value = Value.ToString().Replace("\"\"", "");
                
                // Check if there is a DataType for this value in the incomming data string,
                // Example data: PERCENT=\"29\"" + "|" + "STRING"



                int iFindDataType = Value.ToString().IndexOf("=");

                // IF we find "=" then we continue with the dataType check
                
                string[] DataString;
               
                    if (iFindDataType >= 0)
                    {
                        char[] c1 = "|".ToCharArray();
                        DataString = Value.ToString().Split(c1);
                        // Every "=" is stripped from the first part, so "29=" becomes "29".
                        Value = DataString[0].Replace("=", "");

                        if (DataString.Length > 1 && (DataString[1].CompareTo("DWORD") == 0 || DataString[1].CompareTo("Binary") == 0))
                        {
                            // DWORD and Binary are parsed as Int32, so non-numeric text throws and
                            // returns false. The result is stored as a DWORD either way.
                            Value = Convert.ToInt32(Value);
                        }


                    }


                    // Opening the registry key
                    RegistryKey rk = baseRegistryKey;
                    // Open or create the subKey
                    RegistryKey sk1 = rk.CreateSubKey(subKey);
                    // Save the value
                    sk1.SetValue(KeyName.ToUpper(), Value);
                    sk1.Close();

                    return true;
                
            }
            catch (Exception e)
            {
                ShowErrorMessage(e, "Writing registry " + KeyName.ToUpper());
                return false;
            }
        }

        /// <summary>
        /// To delete a registry key.
        /// Make sure you call BaseRegistryKey and SubKey properties
        /// before hand with the correct paths
        /// </summary>
        /// <param name="KeyName">Key you'd like to delete</param>
        /// <returns>true on success or false on failure</returns>
        public bool DeleteKey(string KeyName)
        {
            try
            {
                // Open subKey as writable
                RegistryKey rk = baseRegistryKey;
                // A key that is absent is left absent and counts as success. Deleting a value that
                // does not exist throws and returns false.
                RegistryKey sk1 = rk.OpenSubKey(subKey, true);
                // If the RegistrySubKey doesn't exists -> (true)
                if (sk1 == null)
                    return true;
                else
                    sk1.DeleteValue(KeyName);
                return true;
            }
            catch (Exception e)
            {
                ShowErrorMessage(e, "Deleting SubKey " + subKey);
                return false;
            }
        }

        /// <summary>
        /// To delete a sub key and any child.
        /// Make sure you call BaseRegistryKey and SubKey properties
        /// before hand with the correct paths
        /// </summary>
        /// <returns>true on success or false on failure</returns>
        public bool DeleteSubKeyValue()
        {

            // SubKey is treated as "parent\\leaf": the leaf is deleted as a value under the
            // parent, not as a key. A SubKey with no backslash makes Substring throw, which
            // returns false.
            try
            {
                RegistryKey rk = BaseRegistryKey;


                string strNewSubKey = "";
                strNewSubKey = subKey.Substring(0, subKey.LastIndexOf("\\"));


                RegistryKey sk1 = rk.CreateSubKey(strNewSubKey);

                string strLeaf = "";
                strLeaf = subKey.Substring(subKey.LastIndexOf("\\") + 1, subKey.Length - (subKey.LastIndexOf("\\") + 1));
                if (sk1 != null)
                {
                    // The quoted form is tried first and ignored if absent. The unquoted form must
                    // exist, or DeleteValue throws and the method returns false.
                    sk1.DeleteValue("\"" + strLeaf + "\"", false);
                    sk1.DeleteValue(strLeaf);
                }
                // This closes the base key itself, such as Registry.CurrentUser, not the opened
                // subkey.
                rk.Close();
                
                return true;
            }
            catch (Exception e)
            {
                ShowErrorMessage(e, "Deleting SubValue " + subKey);
                return false;
            }
        }

        /// <summary>
        /// To delete a sub key and any child
        /// Make sure you call BaseRegistryKey and SubKey properties
        /// before hand with the correct paths
        /// </summary>
        /// <returns>true on success or false on failure</returns>
        public bool DeleteSubKeyTree()
        {
            try
            {
                RegistryKey rk = BaseRegistryKey;
                // Checking first makes a missing key count as success instead of throwing.
                RegistryKey sk1 = rk.OpenSubKey(subKey);
                // If the RegistrySubKey doesn't exists -> (true)
                if (sk1 != null)
                    rk.DeleteSubKeyTree(subKey);

                return true;
            }
            catch (Exception e)
            {
                ShowErrorMessage(e, "Deleting SubKey " + subKey);
                return false;
            }
        }

        /// <summary>
        /// Retrieve the count of subkeys at the current key.
        /// Make sure you call BaseRegistryKey and SubKey properties
        /// before hand with the correct paths
        /// </summary>
        /// <returns>A count of subkeys</returns>
        public int SubKeyCount()
        {
            try
            {
                RegistryKey rk = BaseRegistryKey;
                RegistryKey sk1 = rk.OpenSubKey(subKey);
                // If the RegistrySubKey doesn't exists -> (true)
                if (sk1 != null)
                    using (sk1) return sk1.SubKeyCount;
                else
                    return 0;
            }
            catch (Exception e)
            {
                ShowErrorMessage(e, @"Retriving subkeys of " + subKey);
                return 0;
            }
        }

        /// <summary>
        /// Retrieve the count of values in the key.
        /// Make sure you call BaseRegistryKey and SubKey properties
        /// before hand with the correct paths
        /// </summary>
        /// <returns>A count of values</returns>
        public int ValueCount()
        {
            // Unlike the other members, failures here show a dialog whatever ShowError is set to.
            try
            {
                RegistryKey rk = BaseRegistryKey;
                RegistryKey sk1 = rk.OpenSubKey(subKey);
                // If the RegistrySubKey doesn't exists -> (true)
                if (sk1 != null)
                    using (sk1) return sk1.ValueCount;
                else
                    return 0;
            }
            catch (Exception e)
            {

                UVKMessage msg = new UVKMessage();
                msg.MyMessage = "Retrieving keys of " + subKey + " : " + e.ToString();
                msg.ShowDialog();

                return 0;
            }
        }

        /// <summary>
        /// Show an errormessage if showError = true;
        /// </summary>
        /// <param name="e"></param>
        /// <param name="Title"></param>
        private void ShowErrorMessage(Exception e, string Title)
        {
            // Messages go to the console only, never to a message box, despite the icon name in
            // the text.
            if (showError == true)
                System.Console.WriteLine(e.Message
                    + " : " + Title
                    + " : " + MessageBoxIcon.Error.ToString());
        }

        private bool showError;
        private string subKey;
        private RegistryKey baseRegistryKey;

        public ModifyRegistry()
        {
            showError = false;
            // Application.ProductName comes from the assembly attributes, so renaming the product
            // moves where settings are stored.
            subKey = "SOFTWARE\\" + Application.ProductName.ToUpper();
            //By default we set the baseregistrykey to CurrentUser
            baseRegistryKey = Registry.CurrentUser;
        }
    }
}
