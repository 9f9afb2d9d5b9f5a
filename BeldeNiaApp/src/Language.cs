/*
 * Keeps a table of interface phrases keyed by uppercase English identifiers and fills it with
 * English defaults on construction. UpdateLanguage then overwrites entries from RSC/languages.txt
 * in the application base directory. That file is a semicolon-separated table: its first line
 * names a language code per column, and each later line starts with a key followed by one phrase
 * per column. Only keys already in the table are replaced, so keys present in the file but not
 * added here are ignored. If the file is missing, the defaults stay.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BeldeNiaApp
{
    /// <summary>Translation management class</summary>
    public class Language
    {
        /// <summary>Language dictionary containing all phrases, keys are always in English in caps</summary>
        public Dictionary<String, String> Items;

        public Language()
        {
            // Add throws on a repeated key, so every key listed here must be distinct.
            Items = new Dictionary<String, String>();
            Items.Add("APPLY", "Apply");
            Items.Add("CANCEL", "Cancel");
            Items.Add("OPEN", "Open");
            Items.Add("SAVE_AS", "Save as");
            Items.Add("SAVE_CHANGES", "Save changes");
            Items.Add("EDITOR", "Editor");
            Items.Add("FILE_LIST", "File list");
            Items.Add("PROPERTIES", "Properties");
            Items.Add("NEW_MACH", "New machine");
            Items.Add("DELETE_MACH", "Delete machine");
            Items.Add("NEW_TOOLDB", "Tool database created");
            Items.Add("DELETE_TOOLDB", "Delete tool database");
            Items.Add("IMPORT", "Import");
            Items.Add("EXPORT", "Export");
            Items.Add("TOOLDB", "Tool database");
            Items.Add("MACHINE", "Machine");
            Items.Add("KIN", "Kinematics");
            Items.Add("LEXER", "Lexer");
            Items.Add("FIND", "Find");
            Items.Add("ABOUT", "About");
            Items.Add("NAME", "Name");
            Items.Add("LOAD_STATUS", "Load status");
            Items.Add("PROGRESS", "Progress");
            Items.Add("FILE", "File");
            Items.Add("VIEW", "View");
            Items.Add("MACHINING", "Machining");
            Items.Add("EDIT", "Edit");
            Items.Add("SIMULATION", "Simulation");
            Items.Add("SHOW_HIDE", "Show/Hide");
            Items.Add("SETTINGS", "Settings");
            Items.Add("PARTS", "Parts");
            Items.Add("NEW", "New");
            Items.Add("SAVE", "Save");
            Items.Add("SAVE_ALL", "Save all");
            Items.Add("CLOSE", "Close");
            Items.Add("CLOSE_ALL", "Close all");
            Items.Add("REPROCESS", "Reprocess");
            Items.Add("RELOAD", "Reload");
            Items.Add("KILL", "Kill");
            Items.Add("UNDO", "Undo");
            Items.Add("REDO", "redo");
            Items.Add("CUT", "Cut");
            Items.Add("COPY", "Copy");
            Items.Add("PASTE", "Paste");
            Items.Add("SELECT_ALL", "Select all");
            Items.Add("STOP", "Stop");
            Items.Add("REWIND", "Rewind");
            Items.Add("PLAY", "Play");
            Items.Add("PREVIOUS_TOOL", "Previous tool");
            Items.Add("NEXT_TOOL", "Next tool");
            Items.Add("PREVIOUS_RAPID", "Previous rapid move");
            Items.Add("NEXT_RAPID", "Next rapid move");
            Items.Add("PREVIOUS_MOVE", "Previous move");
            Items.Add("NEXT_MOVE", "Next move");
            Items.Add("RECENTER", "Recenter");
            Items.Add("ROLL", "Roll");
            Items.Add("FLIP", "Flip");
            Items.Add("TOOLS", "Tools");
            Items.Add("RAPIDS", "Rapids");
            Items.Add("STOCK", "Stock");
            Items.Add("REF", "Reference");
            Items.Add("AXIS", "Axis");
            Items.Add("ADD_PART", "Add part");
            Items.Add("CLEAR_PARTS", "Clear parts");
            Items.Add("ADD", "Add");
            Items.Add("REMOVE", "Remove");
            Items.Add("DB", "Database");
            Items.Add("RESET", "Reset");
            Items.Add("ADD_ELEMENT", "Add element");
            Items.Add("REMOVE_ELEMENT", "Remove element");
            Items.Add("COLOR", "Color");
            Items.Add("TYPE", "Type");
            Items.Add("ELEMENTS", "Elements");
            Items.Add("KIN_PROPERTIES", "Kinematics properties");
            Items.Add("ELEMENT_PROPERTIES", "Elements properties");
            Items.Add("MOVE_UP", "Move up");
            Items.Add("MOVE_DOWN", "Move down");
            Items.Add("TO_FIRST", "To first");
            Items.Add("TO_LAST", "To last");
            Items.Add("ADD_ENTRY", "Add entry");
            Items.Add("REMOVE_ENTRY", "Remove entry");
            Items.Add("DUPLICATE_ENTRY", "Duplicate entry");
            Items.Add("ADD_LINK", "Add link");
            Items.Add("REMOVE_LINK", "Remove link");
            Items.Add("DUPLICATE_LINK", "Duplicate link");
            Items.Add("CLEAR", "Clear");
            Items.Add("ENTRIES", "Entries");
            Items.Add("ADD_TOOL", "Add tool");
            Items.Add("REMOVE_TOOL", "Remove tool");
            Items.Add("COPY_TOOL", "Copy parameters");
            Items.Add("PASTE_TOOL", "Paste parameters");
            Items.Add("ADD_HOLDER", "Add holder");
            Items.Add("REMOVE_HOLDER", "Remove holder");
            Items.Add("COPY_HOLDER", "Copy holder");
            Items.Add("PASTE_HOLDER", "Paste holder");
            Items.Add("MAIN", "Main");
            Items.Add("HOME", "Home");
            Items.Add("OFFSETS", "Offset");
            Items.Add("CONVERSION", "Conversion");
            Items.Add("TOOL_LOCK", "Tool lock");
            Items.Add("VIEW_OPTIONS", "View options");
            Items.Add("TOOL", "Tool");
            Items.Add("MOVE", "Move");
            Items.Add("RAPID", "Rapid");

        }

        /// <summary>Update the language with a new code. Reads language file in RSC folder for translations</summary>
        /// <param name="code">Language code according to the order in the first line of :
        /// the translation file</param>
        public void UpdateLanguage(string code)
        {
            // The existence check and the reader use the same path, built from the executable's
            // base directory rather than the working directory.
            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "RSC/languages.txt") == true)
            {
                using (var reader = new StreamReader(AppDomain.CurrentDomain.BaseDirectory + "RSC/languages.txt"))
                {
                    // The header gives the column layout. With a header of KEY;EN;FR, column 0
                    // holds the key in later lines, and code FR selects column 2.
                    String line = reader.ReadLine().Trim();
                    String[] lang = line.Split( ';' );
                    // i is declared outside the loop so the matching column index survives it.
                    // When no header entry equals code, i ends equal to the column count.
                    int i = 0;

                    // Check what language ID the code correspond to
                    for (i = 0; i < lang.Count(); i++)
                    {
                        // Header entries are trimmed before comparing but code is not, and the
                        // match is case-sensitive, so "fr" does not select a column headed FR. The
                        // first matching column wins.
                        if (lang[i].Trim() == code)
                        {
                            break;
                        }
                    }

                    // Read the rest of the file
                    List<String> langData = new List<String>();

                    while (!reader.EndOfStream)
                    {
                        // Read the line and format the string array, trim the entries
                        line = reader.ReadLine().Trim();
                        // Because lines are split on semicolons, no phrase can itself contain a
                        // semicolon.
                        lang = line.Split(';');

                        // Assign the correct language item if possible
                        try
                        {
                            // Lines whose trimmed key is not already present, including blank
                            // lines, are skipped. The key comparison is case-sensitive.
                            if (Items.ContainsKey( lang[0].Trim()))
                            {
                                // Example: with i = 2, the line OPEN ; Open ; Ouvrir sets
                                // Items["OPEN"] to Ouvrir. A line with too few columns, or an
                                // unmatched code that leaves i past the end, throws
                                // IndexOutOfRangeException. The catch absorbs it, so that entry
                                // keeps its earlier value.
                                Items[lang[0].Trim()] = lang[i].Trim();
                            }
                        }
                        catch
                        {
                            // Silently pass, just don't display the item
                        }
                    }
                }
            }
        }
    }

}
