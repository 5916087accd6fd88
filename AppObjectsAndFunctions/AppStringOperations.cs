/*
 * Reads a text file of key/value lines into a Hashtable of strings. Any exception is reported
 * through AppError's on-screen dialog, and null is returned. The whole file is read and closed
 * before any parsing. Each line is then split on the separator, and the first occurrence of a key
 * wins.
 */
using System;
using System.Linq;
using System.Collections;
using System.IO;

namespace AppObjectsAndFunctions
{
    public class AppStringOperations
    {
        private AppError error;
        
        public AppStringOperations()
        {
            
        }

        public Hashtable ReadPropertiesFromFileInHashTable(string filePath, char separator)
        {
            // ht stays null when the file is missing or has no lines, so callers get null then,
            // just as on failure. A file whose lines are all malformed gives an empty table
            // instead.
            Hashtable ht = null;
            try
            {
                if (File.Exists(filePath))
                {
                    StreamReader sr = new StreamReader(filePath);
                    string str = sr.ReadToEnd();
                    sr.Close();
                    sr.Dispose();
                    string lineContent;
                    StringReader strReader = new StringReader(str);
                    while ((lineContent = strReader.ReadLine()) != null)
                    {
                        if (ht == null)
                        {
                            ht = new Hashtable();
                        }
                        string[] aPair = lineContent.Split(separator);
                        // With '=' as separator, "a=b" splits into two parts and is kept, while
                        // "a=b=c" gives three parts and "a" gives one, so both are skipped.
                        if (aPair.Length == 2)
                        {
                            if (!ht.Contains(aPair[0]))
                            {
                                ht.Add(aPair[0], aPair[1]);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_READ_PROPERTIES_FROM_FILE,
                    AppDefs.ERROR_GUI_COULD_NOT_READ_PROPERTIES_FROM_FILE_DETAILS,
                    exception.Message + AppDefs.NEWLINE + exception.StackTrace,
                    AppDefs.ERROR_GUI_COULD_NOT_READ_PROPERTIES_FROM_FILE_TEXT);
                // Shown on screen only, with toDB false.
                error.HandleError(true, false);
                return null;
            }

            return ht;
        }
    }
}
