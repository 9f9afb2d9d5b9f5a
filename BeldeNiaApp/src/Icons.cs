/*
 * Draws named icons as square bitmaps, using glyphs from an icon font file that sits next to the
 * executable, and can overlay one bitmap on another. GetBitmap looks the key up in a
 * case-sensitive table, which gives a four-digit hex code. It turns that code into a single char
 * and passes it to BmpFromVectorFromFont. A key that is not in the table is passed on as literal
 * text instead. BmpFromVectorFromFont loads the font again on every call, measures the text at
 * size 1 and scales the font so the larger measured side fills the requested pixel size.
 * MergedBitmaps places a second bitmap at one of four positions over a first one. Nothing is
 * cached or shared between calls, and every returned bitmap is a new object that the caller owns
 * and must dispose.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System;
using BeldeNia;
using System.Windows.Forms;

namespace BeldeNiaApp
{
    /// <summary>
    /// Has only static methods and no fields, so one call never depends on an earlier one. There is
    /// no cache, so asking twice for the same key and size builds two separate bitmaps and reads
    /// the font file twice.
    /// </summary>
    public class Icons
    {
        /// <summary>
        /// Returns a new size-by-size bitmap with the icon for key drawn in col. The method first
        /// turns key into the text to draw: either one char taken from the table below, or the key
        /// itself when no case matches. That text then goes through BmpFromVectorFromFont, which
        /// does all the measuring, scaling and drawing. Because an unmatched key is drawn rather
        /// than rejected, a mistyped key gives a bitmap of letters and no exception.
        /// </summary>
        public static Bitmap GetBitmap(string key, int size, Color col)
        {
            //Convert the hex icon number into its char to use it with the font

            var hex = "";
            // A C# switch on a string compares the whole string exactly, including case. The
            // compiler rejects a label that appears twice, so each key in this table occurs only
            // once. Labels that differ only in case are accepted, and they map to different codes.
            // A null or unmatched key goes to the default branch and never reaches the hex parse
            // below.
            switch (key)
            {
                // Trace for "R2P": hex becomes "EAEB" and break leaves the switch. The parse below
                // turns that into the char with code 0xEAEB (decimal 60139). That one-character
                // string is what gets measured and drawn. Every case in the table follows this
                // same path; only the four-digit code differs.
                case "R2P":
                    hex = "EAEB";
                    break;
                case "R2M":
                    hex = "EAEC";
                    break;
                case "R1P":
                    hex = "EAED";
                    break;
                case "R1M":
                    hex = "EAEE";
                    break;
                // "KinOpts", "kin" and "Kin" are three unrelated labels mapped to EAEF, EB3A and
                // EB76. A shared prefix gives no grouping or fallback; only an exact match of the
                // whole key picks a glyph.
                case "KinOpts":
                    hex = "EAEF";
                    break;
                case "Varopts":
                    hex = "EAF0";
                    break;
                // The order of the cases has no effect on the result, because a string switch
                // matches by value and not by position. The table is sorted neither by key nor by
                // code, so finding an entry means searching for its label.
                case "post":
                    hex = "EAF1";
                    break;
                // "OUT", "output" and "OutPut" are three separate keys, mapped to EAF2, EB21 and
                // EBD9. A caller passing "Output" matches none of them. That call ends in the
                // default branch, which draws the six letters of the key instead of an icon.
                case "OUT":
                    hex = "EAF2";
                    break;
                // The lowercase axis keys "zp", "zm", "yp", "ym", "xp" and "xm" use EAF3 to EAF8.
                // Their uppercase twins further down use different codes: "ZP" EB6F, "ZM" EB70,
                // "YP" EB6D, "YM" EB6E, "XP" EB6B, "XM" EB6C. The case of the caller's string
                // decides which glyph is drawn.
                case "zp":
                    hex = "EAF3";
                    break;
                case "zm":
                    hex = "EAF4";
                    break;
                case "yp":
                    hex = "EAF5";
                    break;
                case "ym":
                    hex = "EAF6";
                    break;
                case "xp":
                    hex = "EAF7";
                    break;
                case "xm":
                    hex = "EAF8";
                    break;
                // "viewrecenter" gives EAF9, while "ViewRecenter" gives EBCE. Changing only the
                // capitalisation of a key at a call site silently switches to the other glyph, and
                // nothing fails at compile time or run time.
                case "viewrecenter":
                    hex = "EAF9";
                    break;
                case "view":
                    hex = "EAFA";
                    break;
                case "upfolder":
                    hex = "EAFB";
                    break;
                // Four undo-style keys exist: "undo" EAFC, "Undo" EBE5, "undo_2" E965 and "undo_3"
                // E967. The suffix is part of the label, so "undo_2" is matched as a whole and is
                // not derived from "undo".
                case "undo":
                    hex = "EAFC";
                    break;
                case "treeoptions":
                    hex = "EAFD";
                    break;
                // "tree" EAFE, "Tree" EBE6, "tree_2" E9BC and "file-tree" EBAE are separate
                // entries. The method never splits or trims a key, so a hyphen or underscore
                // counts like any other character.
                case "tree":
                    hex = "EAFE";
                    break;
                case "time":
                    hex = "EAFF";
                    break;
                // Each tool-shape key in lowercase with underscores has an all-caps twin:
                // "taper_mill" EB00 against "TAPER_MILL" EB7D, "taper_flat_mill" EB01 against
                // "TAPER_FLAT_MILL" EB7C, and "taper_ball_mill" EB02 against "TAPER_BALL_MILL"
                // EB7B. Mixed case such as "Taper_Mill" matches neither and is drawn as text.
                case "taper_mill":
                    hex = "EB00";
                    break;
                case "taper_flat_mill":
                    hex = "EB01";
                    break;
                case "taper_ball_mill":
                    hex = "EB02";
                    break;
                // "styling2" and "styling1" (EB03, EB04) map to different codes from "Styling2"
                // and "Styling1" (EB88, EB89). The digit is part of the label and is not read as a
                // number, so "styling3" falls to the default branch.
                case "styling2":
                    hex = "EB03";
                    break;
                case "styling1":
                    hex = "EB04";
                    break;
                // Four stop keys map to four codes: "stop" EB05, "Stop" EBD0, "stop_2" EA17 and
                // "stop_3" EA1E. Any other spelling draws the key's letters.
                case "stop":
                    hex = "EB05";
                    break;
                case "slot_mill":
                    hex = "EB06";
                    break;
                case "showparams":
                    hex = "EB07";
                    break;
                case "showhide":
                    hex = "EB08";
                    break;
                // "search" EB09, "Search" EBE7 and "search_2" E986 are separate entries. The key
                // "cancelsearch" and its twin "CancelSearch" are further down with their own
                // codes; they are not combined with "search" in any way.
                case "search":
                    hex = "EB09";
                    break;
                case "script":
                    hex = "EB0A";
                    break;
                // The save family has case twins with separate codes: "saveas" EB0B against
                // "SaveAs" EBCA, "saveall" EB0C against "SaveAll" EBE8, and "save" EB0D against
                // "Save" EBE9. A key like "SaveALL" matches none of them.
                case "saveas":
                    hex = "EB0B";
                    break;
                case "saveall":
                    hex = "EB0C";
                    break;
                // Trace for "Save" compared with "save". "Save" skips this label because the
                // comparison is case-sensitive. It matches the later label instead, which sets
                // "EBE9", and the parse gives char 0xEBE9 (60393). "save" stops here with "EB0D",
                // which gives 0xEB0D (60173).
                case "save":
                    hex = "EB0D";
                    break;
                case "repofolder":
                    hex = "EB0E";
                    break;
                case "replace":
                    hex = "EB0F";
                    break;
                // "reopen" EB10 and "ReOpen" EBB5 differ in case only at the inner O. Exact
                // matching treats that single letter as enough to choose a different glyph.
                case "reopen":
                    hex = "EB10";
                    break;
                case "removepart":
                    hex = "EB11";
                    break;
                case "removeoffset":
                    hex = "EB12";
                    break;
                case "refresh":
                    hex = "EB13";
                    break;
                // "ref" EB14 and "Ref" EBC1 are short keys. A short key is not matched as a prefix
                // of longer ones such as "refresh" or "Refresh", because the switch only matches
                // whole strings.
                case "ref":
                    hex = "EB14";
                    break;
                // The redo family mirrors undo: "redo" EB15, "Redo" EBEC, "redo_2" E966 and
                // "redo_3" E968, each reached only by its exact label.
                case "redo":
                    hex = "EB15";
                    break;
                case "rapid":
                    hex = "EB16";
                    break;
                // "printer3d" EB17, "Printer3D" EB81 and "printer" E954 are three keys. Digits and
                // letters after them are compared character by character like the rest of the key.
                case "printer3d":
                    hex = "EB17";
                    break;
                case "previousmove":
                    hex = "EB18";
                    break;
                // Five play keys map to five codes: "play" EB19, "Play" EBD1, "play_2" E912,
                // "play_3" EA15 and "play_4" EA1C. Adding a "play_5" case with a new code needs no
                // other change, because the parse and drawing below work for any four-digit hex
                // value.
                case "play":
                    hex = "EB19";
                    break;
                // The pitch keys come in case pairs with separate codes: "pitch270" EB1A against
                // "Pitch270" EBD2, "pitch180" EB1B against "Pitch180" EBD3, "pitch90" EB1C against
                // "Pitch90" EBD4, and "pitch0" EB1D against "Pitch0" EBD8. The digits are part of
                // each label and are not converted to an angle.
                case "pitch270":
                    hex = "EB1A";
                    break;
                case "pitch180":
                    hex = "EB1B";
                    break;
                case "pitch90":
                    hex = "EB1C";
                    break;
                case "pitch0":
                    hex = "EB1D";
                    break;
                // "paste" EB1E, "Paste" EBED and "paste_2" E92D are separate. The same pattern
                // holds for "copy" EB4C, "Copy" EBF4 and "copy_2" E92C further down.
                case "paste":
                    hex = "EB1E";
                    break;
                case "panepart":
                    hex = "EB1F";
                    break;
                case "pane":
                    hex = "EB20";
                    break;
                case "output":
                    hex = "EB21";
                    break;
                // "options" EB22 and "Options" EBF8 are separate. Several compound keys such as
                // "movesoptions", "lexeroptions" and "machineoptions" have their own codes; the
                // word "options" in a key is not looked up on its own.
                case "options":
                    hex = "EB22";
                    break;
                case "nextmove":
                    hex = "EB23";
                    break;
                case "new":
                    hex = "EB24";
                    break;
                case "movesoptions":
                    hex = "EB25";
                    break;
                // "moves" EB26 and "Moves" EBE0 sit apart from "movesoptions" and "MovesOptions"
                // (EB25, EBC3). They also sit apart from "nextmove" and "previousmove" and their
                // capitalised twins.
                case "moves":
                    hex = "EB26";
                    break;
                case "material":
                    hex = "EB27";
                    break;
                // Each "machine…" key has a CamelCase twin with a separate code, for example
                // "machinewaterjet" EB28 against "MachineWaterJet" EBB9, and "machineremove" EB29
                // against "MachineRemove" EB92. Callers must use the same spelling as the label.
                case "machinewaterjet":
                    hex = "EB28";
                    break;
                case "machineremove":
                    hex = "EB29";
                    break;
                // "machineplasmal" and "MachinePlasmal" are matched exactly as written, mapping to
                // EB2A and EBBA. Any other spelling, including one without the final letter,
                // reaches the default branch.
                case "machineplasmal":
                    hex = "EB2A";
                    break;
                case "machineoptions":
                    hex = "EB2B";
                    break;
                case "machinenew":
                    hex = "EB2C";
                    break;
                case "machinemill":
                    hex = "EB2D";
                    break;
                case "machinemanager":
                    hex = "EB2E";
                    break;
                case "machinelaser":
                    hex = "EB2F";
                    break;
                case "machineimport":
                    hex = "EB30";
                    break;
                case "machineexport":
                    hex = "EB31";
                    break;
                // The lexer keys have twins: "lexerup" EB32 against "LexerUp" EB90, "lexerremove"
                // EB33 against "LexerRemove" EB8E, "lexeroptions" EB34 against "LexerOptions"
                // EBC6, "lexerdown" EB35 against "LexerDown" EB91, and "lexeradd" EB36 against
                // "LexerAdd" EB8F.
                case "lexerup":
                    hex = "EB32";
                    break;
                case "lexerremove":
                    hex = "EB33";
                    break;
                case "lexeroptions":
                    hex = "EB34";
                    break;
                case "lexerdown":
                    hex = "EB35";
                    break;
                case "lexeradd":
                    hex = "EB36";
                    break;
                case "length":
                    hex = "EB37";
                    break;
                case "lathe":
                    hex = "EB38";
                    break;
                // "knife" EB39 has its twin "KNIFE" EB79 in all caps rather than CamelCase. The
                // twin's capitalisation differs from family to family, so the exact label has to
                // be checked before using a key.
                case "knife":
                    hex = "EB39";
                    break;
                case "kin":
                    hex = "EB3A";
                    break;
                // "jogoptions" EB3B and "JogOptions" EB68, and "jog" EB3C and "Jog" EB75, are four
                // separate labels. "Jog" and "JogOptions" share no code even though one label
                // starts with the other.
                case "jogoptions":
                    hex = "EB3B";
                    break;
                case "jog":
                    hex = "EB3C";
                    break;
                case "hideparams":
                    hex = "EB3D";
                    break;
                case "grid":
                    hex = "EB3E";
                    break;
                case "graphicoptions":
                    hex = "EB3F";
                    break;
                // "foward", "Foward" and "forward" are three separate keys, mapped to EB40, EBEF
                // and E969. "forward_2" EA1B and "forward_3" EA20 add two more. They differ in
                // letters or case, and each returns its own glyph.
                case "foward":
                    hex = "EB40";
                    break;
                case "folder":
                    hex = "EB41";
                    break;
                case "flat_mill":
                    hex = "EB42";
                    break;
                // The filter keys pair up by case: "filtertool" EB43 against "FilterTool" EBF0,
                // "filtersub" EB44 against "FilterSub" EBF1, "filterkey" EB45 against "FilterKey"
                // EB84, and "filternone" EB46 against "FilterNone" EBF2. "filter" EA5B is a
                // separate, shorter key.
                case "filtertool":
                    hex = "EB43";
                    break;
                case "filtersub":
                    hex = "EB44";
                    break;
                case "filterkey":
                    hex = "EB45";
                    break;
                case "filternone":
                    hex = "EB46";
                    break;
                case "file":
                    hex = "EB47";
                    break;
                case "feedspindle":
                    hex = "EB48";
                    break;
                case "depthcut":
                    hex = "EB49";
                    break;
                case "cut":
                    hex = "EB4A";
                    break;
                // "createjob" EB4B and "CreateJob" EB67 differ in two letters of case and map to
                // codes that are not next to each other in the table.
                case "createjob":
                    hex = "EB4B";
                    break;
                case "copy":
                    hex = "EB4C";
                    break;
                case "closeall":
                    hex = "EB4D";
                    break;
                case "close":
                    hex = "EB4E";
                    break;
                case "changes":
                    hex = "EB4F";
                    break;
                case "cancelsearch":
                    hex = "EB50";
                    break;
                // The camera keys follow the same twin pattern: "camerayz" against "CameraYZ",
                // "cameraxz" against "CameraXZ", "cameraxy" against "CameraXY",
                // "cameraisnotflipped" against "CameraIsNotFlipped", and "cameraisflipped" against
                // "CameraIsFlipped". Each of these is a different code.
                case "camerayz":
                    hex = "EB51";
                    break;
                case "cameraxz":
                    hex = "EB52";
                    break;
                case "cameraxy":
                    hex = "EB53";
                    break;
                case "cameraisnotflipped":
                    hex = "EB54";
                    break;
                case "cameraisflipped":
                    hex = "EB55";
                    break;
                // "camera" EB56, "Camera" EBC9 and "camera_2" E90F are three entries.
                // "video-camera" E914 is a fourth key that merely contains the word.
                case "camera":
                    hex = "EB56";
                    break;
                case "bulletarrow":
                    hex = "EB57";
                    break;
                case "bull_mill":
                    hex = "EB58";
                    break;
                // "break" here is string data compared against the key, not the C# keyword. It
                // maps to EB59, and "Break" maps to EBD5.
                case "break":
                    hex = "EB59";
                    break;
                // The two-letter keys "bp", "bm", "ap" and "am" (EB5A, EB5C, EB61, EB62) have
                // all-caps twins "BP", "BM", "AP" and "AM" (EB73, EB74, EB71, EB72).
                case "bp":
                    hex = "EB5A";
                    break;
                case "bounds":
                    hex = "EB5B";
                    break;
                case "bm":
                    hex = "EB5C";
                    break;
                case "beam":
                    hex = "EB5D";
                    break;
                case "ball_mill":
                    hex = "EB5E";
                    break;
                // "back" EB5F, "Back" EBF7 and "back_arrow-left" EBA3 are separate keys, as is
                // "arrow-left" EA38. Only the exact string chooses among them.
                case "back":
                    hex = "EB5F";
                    break;
                case "axis":
                    hex = "EB60";
                    break;
                case "ap":
                    hex = "EB61";
                    break;
                case "am":
                    hex = "EB62";
                    break;
                case "addpart":
                    hex = "EB63";
                    break;
                // "about" EB64 and "About" EB87 are separate. So are "addpart" against "AddPart",
                // "addoffset" against "AddOffset", and "activeonly" against "ActiveOnly", each
                // pair mapping to different codes.
                case "about":
                    hex = "EB64";
                    break;
                case "addoffset":
                    hex = "EB65";
                    break;
                case "activeonly":
                    hex = "EB66";
                    break;
                // This is the capitalised twin of "createjob". From here on, many entries repeat
                // earlier lowercase keys in other casings, with codes assigned in the EB67 to EBF8
                // range.
                case "CreateJob":
                    hex = "EB67";
                    break;
                case "JogOptions":
                    hex = "EB68";
                    break;
                case "AddOffset":
                    hex = "EB69";
                    break;
                case "RemoveOffset":
                    hex = "EB6A";
                    break;
                case "XP":
                    hex = "EB6B";
                    break;
                case "XM":
                    hex = "EB6C";
                    break;
                case "YP":
                    hex = "EB6D";
                    break;
                case "YM":
                    hex = "EB6E";
                    break;
                case "ZP":
                    hex = "EB6F";
                    break;
                case "ZM":
                    hex = "EB70";
                    break;
                case "AP":
                    hex = "EB71";
                    break;
                case "AM":
                    hex = "EB72";
                    break;
                case "BP":
                    hex = "EB73";
                    break;
                case "BM":
                    hex = "EB74";
                    break;
                case "Jog":
                    hex = "EB75";
                    break;
                case "Kin":
                    hex = "EB76";
                    break;
                case "siteexport":
                    hex = "EB77";
                    break;
                // "BEAM" EB78 is the all-caps twin of "beam" EB5D. The other all-caps tool keys
                // that follow ("SLOT_MILL", "TAPER_BALL_MILL", "TAPER_FLAT_MILL", "TAPER_MILL",
                // "BALL_MILL", "BULL_MILL", "FLAT_MILL") each have a lowercase twin with a
                // different code.
                case "BEAM":
                    hex = "EB78";
                    break;
                case "KNIFE":
                    hex = "EB79";
                    break;
                case "SLOT_MILL":
                    hex = "EB7A";
                    break;
                case "TAPER_BALL_MILL":
                    hex = "EB7B";
                    break;
                case "TAPER_FLAT_MILL":
                    hex = "EB7C";
                    break;
                case "TAPER_MILL":
                    hex = "EB7D";
                    break;
                case "BALL_MILL":
                    hex = "EB7E";
                    break;
                case "BULL_MILL":
                    hex = "EB7F";
                    break;
                case "FLAT_MILL":
                    hex = "EB80";
                    break;
                case "Printer3D":
                    hex = "EB81";
                    break;
                case "Lathe":
                    hex = "EB82";
                    break;
                case "Script":
                    hex = "EB83";
                    break;
                case "FilterKey":
                    hex = "EB84";
                    break;
                // "Logo2" EB85 and "Logo1" EB86 have no lowercase twins, so "logo1" reaches the
                // default branch.
                case "Logo2":
                    hex = "EB85";
                    break;
                case "Logo1":
                    hex = "EB86";
                    break;
                case "About":
                    hex = "EB87";
                    break;
                case "Styling2":
                    hex = "EB88";
                    break;
                case "Styling1":
                    hex = "EB89";
                    break;
                case "RemovePart":
                    hex = "EB8A";
                    break;
                case "PanePart":
                    hex = "EB8B";
                    break;
                case "AddPart":
                    hex = "EB8C";
                    break;
                case "ActiveOnly":
                    hex = "EB8D";
                    break;
                case "LexerRemove":
                    hex = "EB8E";
                    break;
                case "LexerAdd":
                    hex = "EB8F";
                    break;
                case "LexerUp":
                    hex = "EB90";
                    break;
                case "LexerDown":
                    hex = "EB91";
                    break;
                case "MachineRemove":
                    hex = "EB92";
                    break;
                case "MachineNew":
                    hex = "EB93";
                    break;
                case "MachineImport":
                    hex = "EB94";
                    break;
                case "MachineExport":
                    hex = "EB95";
                    break;
                case "Rapid":
                    hex = "EB96";
                    break;
                // Keys such as "default_checkbox-blank-circle-outline" or "edit_pencil" mix
                // underscores and hyphens. The whole string must match, so "edit-pencil" misses
                // this table.
                case "default_checkbox-blank-circle-outline":
                    hex = "EB97";
                    break;
                case "edit_pencil":
                    hex = "EB98";
                    break;
                case "create_pencil":
                    hex = "EB99";
                    break;
                case "draft_android-studio":
                    hex = "EB9A";
                    break;
                case "show_file-document":
                    hex = "EB9B";
                    break;
                case "source_file-xml":
                    hex = "EB9C";
                    break;
                case "revert_replay":
                    hex = "EB9D";
                    break;
                case "revisions_history":
                    hex = "EB9E";
                    break;
                case "backlink_link-variant":
                    hex = "EB9F";
                    break;
                case "subscribe_email-outline":
                    hex = "EBA0";
                    break;
                case "top_arrow-up":
                    hex = "EBA1";
                    break;
                case "mediamanager_folder-image":
                    hex = "EBA2";
                    break;
                case "back_arrow-left":
                    hex = "EBA3";
                    break;
                case "account-card-details":
                    hex = "EBA4";
                    break;
                case "account-plus":
                    hex = "EBA5";
                    break;
                // "admin" through "admin_7" are eight keys mapped to EBA6 through EBAC. Numbering
                // stops at 7; "admin_8" reaches the default branch.
                case "admin":
                    hex = "EBA6";
                    break;
                case "admin_2":
                    hex = "EBA7";
                    break;
                case "admin_3":
                    hex = "EBA8";
                    break;
                case "admin_4":
                    hex = "EBA9";
                    break;
                case "admin_5":
                    hex = "EBAA";
                    break;
                case "admin_6":
                    hex = "EBAB";
                    break;
                case "admin_7":
                    hex = "EBAC";
                    break;
                case "calendar-clock":
                    hex = "EBAD";
                    break;
                case "file-tree":
                    hex = "EBAE";
                    break;
                case "folder-multiple-image":
                    hex = "EBAF";
                    break;
                case "lock-reset":
                    hex = "EBB0";
                    break;
                case "login":
                    hex = "EBB1";
                    break;
                case "logout":
                    hex = "EBB2";
                    break;
                // "settings" EBB3 has no capitalised twin in the table, so "Settings" is drawn as
                // text.
                case "settings":
                    hex = "EBB3";
                    break;
                case "Material":
                    hex = "EBB4";
                    break;
                case "ReOpen":
                    hex = "EBB5";
                    break;
                case "PreviousMove":
                    hex = "EBB6";
                    break;
                case "NextMove":
                    hex = "EBB7";
                    break;
                case "Axis":
                    hex = "EBB8";
                    break;
                case "MachineWaterJet":
                    hex = "EBB9";
                    break;
                case "MachinePlasmal":
                    hex = "EBBA";
                    break;
                case "MachineLaser":
                    hex = "EBBB";
                    break;
                case "MachineMill":
                    hex = "EBBC";
                    break;
                case "ShowHide":
                    hex = "EBBD";
                    break;
                case "RepoFolder":
                    hex = "EBBE";
                    break;
                case "DepthCut":
                    hex = "EBBF";
                    break;
                case "TreeOptions":
                    hex = "EBC0";
                    break;
                case "Ref":
                    hex = "EBC1";
                    break;
                case "Pane":
                    hex = "EBC2";
                    break;
                case "MovesOptions":
                    hex = "EBC3";
                    break;
                case "MachineOptions":
                    hex = "EBC4";
                    break;
                case "MachineManager":
                    hex = "EBC5";
                    break;
                case "LexerOptions":
                    hex = "EBC6";
                    break;
                case "Grid":
                    hex = "EBC7";
                    break;
                case "GraphicOptions":
                    hex = "EBC8";
                    break;
                case "Camera":
                    hex = "EBC9";
                    break;
                case "SaveAs":
                    hex = "EBCA";
                    break;
                case "CameraYZ":
                    hex = "EBCB";
                    break;
                case "CameraXZ":
                    hex = "EBCC";
                    break;
                case "CameraXY":
                    hex = "EBCD";
                    break;
                case "ViewRecenter":
                    hex = "EBCE";
                    break;
                case "BulletArrow":
                    hex = "EBCF";
                    break;
                case "Stop":
                    hex = "EBD0";
                    break;
                case "Play":
                    hex = "EBD1";
                    break;
                case "Pitch270":
                    hex = "EBD2";
                    break;
                case "Pitch180":
                    hex = "EBD3";
                    break;
                case "Pitch90":
                    hex = "EBD4";
                    break;
                case "Break":
                    hex = "EBD5";
                    break;
                case "CameraIsNotFlipped":
                    hex = "EBD6";
                    break;
                case "CameraIsFlipped":
                    hex = "EBD7";
                    break;
                case "Pitch0":
                    hex = "EBD8";
                    break;
                case "OutPut":
                    hex = "EBD9";
                    break;
                case "CancelSearch":
                    hex = "EBDA";
                    break;
                case "View":
                    hex = "EBDB";
                    break;
                case "UpFolder":
                    hex = "EBDC";
                    break;
                case "ShowParams":
                    hex = "EBDD";
                    break;
                case "HideParams":
                    hex = "EBDE";
                    break;
                case "Time":
                    hex = "EBDF";
                    break;
                case "Moves":
                    hex = "EBE0";
                    break;
                case "Length":
                    hex = "EBE1";
                    break;
                case "FeedSpindle":
                    hex = "EBE2";
                    break;
                case "Bounds":
                    hex = "EBE3";
                    break;
                case "Changes":
                    hex = "EBE4";
                    break;
                case "Undo":
                    hex = "EBE5";
                    break;
                case "Tree":
                    hex = "EBE6";
                    break;
                case "Search":
                    hex = "EBE7";
                    break;
                case "SaveAll":
                    hex = "EBE8";
                    break;
                case "Save":
                    hex = "EBE9";
                    break;
                case "Replace":
                    hex = "EBEA";
                    break;
                case "Refresh":
                    hex = "EBEB";
                    break;
                case "Redo":
                    hex = "EBEC";
                    break;
                case "Paste":
                    hex = "EBED";
                    break;
                case "New":
                    hex = "EBEE";
                    break;
                case "Foward":
                    hex = "EBEF";
                    break;
                case "FilterTool":
                    hex = "EBF0";
                    break;
                case "FilterSub":
                    hex = "EBF1";
                    break;
                case "FilterNone":
                    hex = "EBF2";
                    break;
                case "Cut":
                    hex = "EBF3";
                    break;
                case "Copy":
                    hex = "EBF4";
                    break;
                case "CloseAll":
                    hex = "EBF5";
                    break;
                case "Close":
                    hex = "EBF6";
                    break;
                case "Back":
                    hex = "EBF7";
                    break;
                case "Options":
                    hex = "EBF8";
                    break;
                // From here on, the keys are plain lowercase names, several with "_2" and higher
                // suffixes. Their codes start at E900 and rise entry by entry. Like every other
                // case, each one only sets the four hex digits used by the parse after the switch.
                case "home":
                    hex = "E900";
                    break;
                case "home_2":
                    hex = "E901";
                    break;
                case "home_3":
                    hex = "E902";
                    break;
                case "office":
                    hex = "E903";
                    break;
                case "newspaper":
                    hex = "E904";
                    break;
                case "pencil":
                    hex = "E905";
                    break;
                case "pencil_2":
                    hex = "E906";
                    break;
                case "quill":
                    hex = "E907";
                    break;
                case "pen":
                    hex = "E908";
                    break;
                case "blog":
                    hex = "E909";
                    break;
                case "eyedropper":
                    hex = "E90A";
                    break;
                case "droplet":
                    hex = "E90B";
                    break;
                case "paint-format":
                    hex = "E90C";
                    break;
                case "image":
                    hex = "E90D";
                    break;
                case "images":
                    hex = "E90E";
                    break;
                // Trace for "camera_2": hex becomes "E90F". short.Parse reads it as 0xE90F (59663,
                // stored as -5873). The char cast restores code 59663, and that one char is drawn.
                case "camera_2":
                    hex = "E90F";
                    break;
                case "headphones":
                    hex = "E910";
                    break;
                case "music":
                    hex = "E911";
                    break;
                case "play_2":
                    hex = "E912";
                    break;
                case "film":
                    hex = "E913";
                    break;
                case "video-camera":
                    hex = "E914";
                    break;
                case "dice":
                    hex = "E915";
                    break;
                case "pacman":
                    hex = "E916";
                    break;
                case "spades":
                    hex = "E917";
                    break;
                case "clubs":
                    hex = "E918";
                    break;
                case "diamonds":
                    hex = "E919";
                    break;
                case "bullhorn":
                    hex = "E91A";
                    break;
                case "connection":
                    hex = "E91B";
                    break;
                case "podcast":
                    hex = "E91C";
                    break;
                case "feed":
                    hex = "E91D";
                    break;
                case "mic":
                    hex = "E91E";
                    break;
                case "book":
                    hex = "E91F";
                    break;
                case "books":
                    hex = "E920";
                    break;
                case "library":
                    hex = "E921";
                    break;
                case "file-text":
                    hex = "E922";
                    break;
                case "profile":
                    hex = "E923";
                    break;
                case "file-empty":
                    hex = "E924";
                    break;
                case "files-empty":
                    hex = "E925";
                    break;
                case "file-text_2":
                    hex = "E926";
                    break;
                case "file-picture":
                    hex = "E927";
                    break;
                case "file-music":
                    hex = "E928";
                    break;
                case "file-play":
                    hex = "E929";
                    break;
                case "file-video":
                    hex = "E92A";
                    break;
                case "file-zip":
                    hex = "E92B";
                    break;
                case "copy_2":
                    hex = "E92C";
                    break;
                case "paste_2":
                    hex = "E92D";
                    break;
                case "stack":
                    hex = "E92E";
                    break;
                case "folder_2":
                    hex = "E92F";
                    break;
                case "folder-open":
                    hex = "E930";
                    break;
                case "folder-plus":
                    hex = "E931";
                    break;
                case "folder-minus":
                    hex = "E932";
                    break;
                case "folder-download":
                    hex = "E933";
                    break;
                case "folder-upload":
                    hex = "E934";
                    break;
                case "price-tag":
                    hex = "E935";
                    break;
                case "price-tags":
                    hex = "E936";
                    break;
                case "barcode":
                    hex = "E937";
                    break;
                case "qrcode":
                    hex = "E938";
                    break;
                case "ticket":
                    hex = "E939";
                    break;
                case "cart":
                    hex = "E93A";
                    break;
                case "coin-dollar":
                    hex = "E93B";
                    break;
                case "coin-euro":
                    hex = "E93C";
                    break;
                case "coin-pound":
                    hex = "E93D";
                    break;
                case "coin-yen":
                    hex = "E93E";
                    break;
                case "credit-card":
                    hex = "E93F";
                    break;
                case "calculator":
                    hex = "E940";
                    break;
                case "lifebuoy":
                    hex = "E941";
                    break;
                case "phone":
                    hex = "E942";
                    break;
                case "phone-hang-up":
                    hex = "E943";
                    break;
                case "address-book":
                    hex = "E944";
                    break;
                case "envelop":
                    hex = "E945";
                    break;
                case "pushpin":
                    hex = "E946";
                    break;
                case "location":
                    hex = "E947";
                    break;
                case "location_2":
                    hex = "E948";
                    break;
                case "compass":
                    hex = "E949";
                    break;
                case "compass_2":
                    hex = "E94A";
                    break;
                case "map":
                    hex = "E94B";
                    break;
                case "map_2":
                    hex = "E94C";
                    break;
                case "history":
                    hex = "E94D";
                    break;
                case "clock":
                    hex = "E94E";
                    break;
                case "clock_2":
                    hex = "E94F";
                    break;
                case "alarm":
                    hex = "E950";
                    break;
                case "bell":
                    hex = "E951";
                    break;
                case "stopwatch":
                    hex = "E952";
                    break;
                case "calendar":
                    hex = "E953";
                    break;
                case "printer":
                    hex = "E954";
                    break;
                case "keyboard":
                    hex = "E955";
                    break;
                case "display":
                    hex = "E956";
                    break;
                case "laptop":
                    hex = "E957";
                    break;
                case "mobile":
                    hex = "E958";
                    break;
                case "mobile_2":
                    hex = "E959";
                    break;
                case "tablet":
                    hex = "E95A";
                    break;
                case "tv":
                    hex = "E95B";
                    break;
                case "drawer":
                    hex = "E95C";
                    break;
                case "drawer_2":
                    hex = "E95D";
                    break;
                case "box-add":
                    hex = "E95E";
                    break;
                case "box-remove":
                    hex = "E95F";
                    break;
                case "download":
                    hex = "E960";
                    break;
                case "upload":
                    hex = "E961";
                    break;
                case "floppy-disk":
                    hex = "E962";
                    break;
                case "drive":
                    hex = "E963";
                    break;
                case "database":
                    hex = "E964";
                    break;
                case "undo_2":
                    hex = "E965";
                    break;
                case "redo_2":
                    hex = "E966";
                    break;
                case "undo_3":
                    hex = "E967";
                    break;
                case "redo_3":
                    hex = "E968";
                    break;
                case "forward":
                    hex = "E969";
                    break;
                case "reply":
                    hex = "E96A";
                    break;
                case "bubble":
                    hex = "E96B";
                    break;
                case "bubbles":
                    hex = "E96C";
                    break;
                case "bubbles_2":
                    hex = "E96D";
                    break;
                case "bubble_2":
                    hex = "E96E";
                    break;
                case "bubbles_3":
                    hex = "E96F";
                    break;
                case "bubbles_4":
                    hex = "E970";
                    break;
                case "user":
                    hex = "E971";
                    break;
                case "users":
                    hex = "E972";
                    break;
                case "user-plus":
                    hex = "E973";
                    break;
                case "user-minus":
                    hex = "E974";
                    break;
                case "user-check":
                    hex = "E975";
                    break;
                case "user-tie":
                    hex = "E976";
                    break;
                case "quotes-left":
                    hex = "E977";
                    break;
                case "quotes-right":
                    hex = "E978";
                    break;
                case "hour-glass":
                    hex = "E979";
                    break;
                // "spinner" E97A is followed by "spinner_2" through "spinner_11". Labels are
                // compared as text, so "spinner_10" is a single whole key and is not "spinner_1"
                // followed by a 0.
                case "spinner":
                    hex = "E97A";
                    break;
                case "spinner_2":
                    hex = "E97B";
                    break;
                case "spinner_3":
                    hex = "E97C";
                    break;
                case "spinner_4":
                    hex = "E97D";
                    break;
                case "spinner_5":
                    hex = "E97E";
                    break;
                case "spinner_6":
                    hex = "E97F";
                    break;
                case "spinner_7":
                    hex = "E980";
                    break;
                case "spinner_8":
                    hex = "E981";
                    break;
                case "spinner_9":
                    hex = "E982";
                    break;
                case "spinner_10":
                    hex = "E983";
                    break;
                case "spinner_11":
                    hex = "E984";
                    break;
                case "binoculars":
                    hex = "E985";
                    break;
                case "search_2":
                    hex = "E986";
                    break;
                case "zoom-in":
                    hex = "E987";
                    break;
                case "zoom-out":
                    hex = "E988";
                    break;
                case "enlarge":
                    hex = "E989";
                    break;
                case "shrink":
                    hex = "E98A";
                    break;
                case "enlarge_2":
                    hex = "E98B";
                    break;
                case "shrink_2":
                    hex = "E98C";
                    break;
                case "key":
                    hex = "E98D";
                    break;
                case "key_2":
                    hex = "E98E";
                    break;
                case "lock":
                    hex = "E98F";
                    break;
                case "unlocked":
                    hex = "E990";
                    break;
                case "wrench":
                    hex = "E991";
                    break;
                case "equalizer":
                    hex = "E992";
                    break;
                case "equalizer_2":
                    hex = "E993";
                    break;
                case "cog":
                    hex = "E994";
                    break;
                case "cogs":
                    hex = "E995";
                    break;
                case "hammer":
                    hex = "E996";
                    break;
                case "magic-wand":
                    hex = "E997";
                    break;
                case "aid-kit":
                    hex = "E998";
                    break;
                case "bug":
                    hex = "E999";
                    break;
                case "pie-chart":
                    hex = "E99A";
                    break;
                case "stats-dots":
                    hex = "E99B";
                    break;
                case "stats-bars":
                    hex = "E99C";
                    break;
                case "stats-bars_2":
                    hex = "E99D";
                    break;
                case "trophy":
                    hex = "E99E";
                    break;
                case "gift":
                    hex = "E99F";
                    break;
                case "glass":
                    hex = "E9A0";
                    break;
                case "glass_2":
                    hex = "E9A1";
                    break;
                case "mug":
                    hex = "E9A2";
                    break;
                case "spoon-knife":
                    hex = "E9A3";
                    break;
                case "leaf":
                    hex = "E9A4";
                    break;
                case "rocket":
                    hex = "E9A5";
                    break;
                case "meter":
                    hex = "E9A6";
                    break;
                case "meter_2":
                    hex = "E9A7";
                    break;
                case "hammer_2":
                    hex = "E9A8";
                    break;
                case "fire":
                    hex = "E9A9";
                    break;
                case "lab":
                    hex = "E9AA";
                    break;
                case "magnet":
                    hex = "E9AB";
                    break;
                case "bin":
                    hex = "E9AC";
                    break;
                case "bin_2":
                    hex = "E9AD";
                    break;
                case "briefcase":
                    hex = "E9AE";
                    break;
                case "airplane":
                    hex = "E9AF";
                    break;
                case "truck":
                    hex = "E9B0";
                    break;
                case "road":
                    hex = "E9B1";
                    break;
                case "accessibility":
                    hex = "E9B2";
                    break;
                case "target":
                    hex = "E9B3";
                    break;
                case "shield":
                    hex = "E9B4";
                    break;
                case "power":
                    hex = "E9B5";
                    break;
                case "switch":
                    hex = "E9B6";
                    break;
                case "power-cord":
                    hex = "E9B7";
                    break;
                case "clipboard":
                    hex = "E9B8";
                    break;
                case "list-numbered":
                    hex = "E9B9";
                    break;
                case "list":
                    hex = "E9BA";
                    break;
                case "list_2":
                    hex = "E9BB";
                    break;
                case "tree_2":
                    hex = "E9BC";
                    break;
                case "menu":
                    hex = "E9BD";
                    break;
                case "menu_2":
                    hex = "E9BE";
                    break;
                case "menu_3":
                    hex = "E9BF";
                    break;
                case "menu_4":
                    hex = "E9C0";
                    break;
                case "cloud":
                    hex = "E9C1";
                    break;
                case "cloud-download":
                    hex = "E9C2";
                    break;
                case "cloud-upload":
                    hex = "E9C3";
                    break;
                case "cloud-check":
                    hex = "E9C4";
                    break;
                case "download_2":
                    hex = "E9C5";
                    break;
                case "upload_2":
                    hex = "E9C6";
                    break;
                case "download_3":
                    hex = "E9C7";
                    break;
                case "upload_3":
                    hex = "E9C8";
                    break;
                case "sphere":
                    hex = "E9C9";
                    break;
                case "earth":
                    hex = "E9CA";
                    break;
                case "link":
                    hex = "E9CB";
                    break;
                case "flag":
                    hex = "E9CC";
                    break;
                case "attachment":
                    hex = "E9CD";
                    break;
                case "eye":
                    hex = "E9CE";
                    break;
                case "eye-plus":
                    hex = "E9CF";
                    break;
                case "eye-minus":
                    hex = "E9D0";
                    break;
                case "eye-blocked":
                    hex = "E9D1";
                    break;
                case "bookmark":
                    hex = "E9D2";
                    break;
                case "bookmarks":
                    hex = "E9D3";
                    break;
                case "sun":
                    hex = "E9D4";
                    break;
                case "contrast":
                    hex = "E9D5";
                    break;
                case "brightness-contrast":
                    hex = "E9D6";
                    break;
                case "star-empty":
                    hex = "E9D7";
                    break;
                case "star-half":
                    hex = "E9D8";
                    break;
                case "star-full":
                    hex = "E9D9";
                    break;
                case "heart":
                    hex = "E9DA";
                    break;
                case "heart-broken":
                    hex = "E9DB";
                    break;
                case "man":
                    hex = "E9DC";
                    break;
                case "woman":
                    hex = "E9DD";
                    break;
                case "man-woman":
                    hex = "E9DE";
                    break;
                case "happy":
                    hex = "E9DF";
                    break;
                case "happy_2":
                    hex = "E9E0";
                    break;
                case "smile":
                    hex = "E9E1";
                    break;
                case "smile_2":
                    hex = "E9E2";
                    break;
                case "tongue":
                    hex = "E9E3";
                    break;
                case "tongue_2":
                    hex = "E9E4";
                    break;
                case "sad":
                    hex = "E9E5";
                    break;
                case "sad_2":
                    hex = "E9E6";
                    break;
                case "wink":
                    hex = "E9E7";
                    break;
                case "wink_2":
                    hex = "E9E8";
                    break;
                case "grin":
                    hex = "E9E9";
                    break;
                case "grin_2":
                    hex = "E9EA";
                    break;
                case "cool":
                    hex = "E9EB";
                    break;
                case "cool_2":
                    hex = "E9EC";
                    break;
                case "angry":
                    hex = "E9ED";
                    break;
                case "angry_2":
                    hex = "E9EE";
                    break;
                case "evil":
                    hex = "E9EF";
                    break;
                case "evil_2":
                    hex = "E9F0";
                    break;
                case "shocked":
                    hex = "E9F1";
                    break;
                case "shocked_2":
                    hex = "E9F2";
                    break;
                case "baffled":
                    hex = "E9F3";
                    break;
                case "baffled_2":
                    hex = "E9F4";
                    break;
                case "confused":
                    hex = "E9F5";
                    break;
                case "confused_2":
                    hex = "E9F6";
                    break;
                case "neutral":
                    hex = "E9F7";
                    break;
                case "neutral_2":
                    hex = "E9F8";
                    break;
                case "hipster":
                    hex = "E9F9";
                    break;
                case "hipster_2":
                    hex = "E9FA";
                    break;
                case "wondering":
                    hex = "E9FB";
                    break;
                case "wondering_2":
                    hex = "E9FC";
                    break;
                case "sleepy":
                    hex = "E9FD";
                    break;
                case "sleepy_2":
                    hex = "E9FE";
                    break;
                case "frustrated":
                    hex = "E9FF";
                    break;
                case "frustrated_2":
                    hex = "EA00";
                    break;
                case "crying":
                    hex = "EA01";
                    break;
                case "crying_2":
                    hex = "EA02";
                    break;
                case "point-up":
                    hex = "EA03";
                    break;
                case "point-right":
                    hex = "EA04";
                    break;
                case "point-down":
                    hex = "EA05";
                    break;
                case "point-left":
                    hex = "EA06";
                    break;
                case "warning":
                    hex = "EA07";
                    break;
                case "notification":
                    hex = "EA08";
                    break;
                case "question":
                    hex = "EA09";
                    break;
                case "plus":
                    hex = "EA0A";
                    break;
                case "minus":
                    hex = "EA0B";
                    break;
                case "info":
                    hex = "EA0C";
                    break;
                case "cancel-circle":
                    hex = "EA0D";
                    break;
                case "blocked":
                    hex = "EA0E";
                    break;
                case "cross":
                    hex = "EA0F";
                    break;
                case "checkmark":
                    hex = "EA10";
                    break;
                case "checkmark_2":
                    hex = "EA11";
                    break;
                case "spell-check":
                    hex = "EA12";
                    break;
                case "enter":
                    hex = "EA13";
                    break;
                case "exit":
                    hex = "EA14";
                    break;
                case "play_3":
                    hex = "EA15";
                    break;
                case "pause":
                    hex = "EA16";
                    break;
                case "stop_2":
                    hex = "EA17";
                    break;
                case "previous":
                    hex = "EA18";
                    break;
                case "next":
                    hex = "EA19";
                    break;
                case "backward":
                    hex = "EA1A";
                    break;
                case "forward_2":
                    hex = "EA1B";
                    break;
                case "play_4":
                    hex = "EA1C";
                    break;
                case "pause_2":
                    hex = "EA1D";
                    break;
                case "stop_3":
                    hex = "EA1E";
                    break;
                case "backward_2":
                    hex = "EA1F";
                    break;
                case "forward_3":
                    hex = "EA20";
                    break;
                case "first":
                    hex = "EA21";
                    break;
                case "last":
                    hex = "EA22";
                    break;
                case "previous_2":
                    hex = "EA23";
                    break;
                case "next_2":
                    hex = "EA24";
                    break;
                case "eject":
                    hex = "EA25";
                    break;
                case "volume-high":
                    hex = "EA26";
                    break;
                case "volume-medium":
                    hex = "EA27";
                    break;
                case "volume-low":
                    hex = "EA28";
                    break;
                case "volume-mute":
                    hex = "EA29";
                    break;
                case "volume-mute_2":
                    hex = "EA2A";
                    break;
                case "volume-increase":
                    hex = "EA2B";
                    break;
                case "volume-decrease":
                    hex = "EA2C";
                    break;
                case "loop":
                    hex = "EA2D";
                    break;
                case "loop_2":
                    hex = "EA2E";
                    break;
                case "infinite":
                    hex = "EA2F";
                    break;
                case "shuffle":
                    hex = "EA30";
                    break;
                case "arrow-up-left":
                    hex = "EA31";
                    break;
                case "arrow-up":
                    hex = "EA32";
                    break;
                case "arrow-up-right":
                    hex = "EA33";
                    break;
                case "arrow-right":
                    hex = "EA34";
                    break;
                case "arrow-down-right":
                    hex = "EA35";
                    break;
                case "arrow-down":
                    hex = "EA36";
                    break;
                case "arrow-down-left":
                    hex = "EA37";
                    break;
                case "arrow-left":
                    hex = "EA38";
                    break;
                case "arrow-up-left_2":
                    hex = "EA39";
                    break;
                case "arrow-up_2":
                    hex = "EA3A";
                    break;
                case "arrow-up-right_2":
                    hex = "EA3B";
                    break;
                case "arrow-right_2":
                    hex = "EA3C";
                    break;
                case "arrow-down-right_2":
                    hex = "EA3D";
                    break;
                case "arrow-down_2":
                    hex = "EA3E";
                    break;
                case "arrow-down-left_2":
                    hex = "EA3F";
                    break;
                case "arrow-left_2":
                    hex = "EA40";
                    break;
                case "circle-up":
                    hex = "EA41";
                    break;
                case "circle-right":
                    hex = "EA42";
                    break;
                case "circle-down":
                    hex = "EA43";
                    break;
                case "circle-left":
                    hex = "EA44";
                    break;
                case "tab":
                    hex = "EA45";
                    break;
                case "move-up":
                    hex = "EA46";
                    break;
                case "move-down":
                    hex = "EA47";
                    break;
                case "sort-alpha-asc":
                    hex = "EA48";
                    break;
                case "sort-alpha-desc":
                    hex = "EA49";
                    break;
                case "sort-numeric-asc":
                    hex = "EA4A";
                    break;
                // This label is matched exactly as written, like every other key. The neighbouring
                // keys "sort-numeric-asc" and "sort-alpha-desc" each need their own spelling.
                case "sort-numberic-desc":
                    hex = "EA4B";
                    break;
                case "sort-amount-asc":
                    hex = "EA4C";
                    break;
                case "sort-amount-desc":
                    hex = "EA4D";
                    break;
                case "command":
                    hex = "EA4E";
                    break;
                case "shift":
                    hex = "EA4F";
                    break;
                case "ctrl":
                    hex = "EA50";
                    break;
                case "opt":
                    hex = "EA51";
                    break;
                case "checkbox-checked":
                    hex = "EA52";
                    break;
                case "checkbox-unchecked":
                    hex = "EA53";
                    break;
                case "radio-checked":
                    hex = "EA54";
                    break;
                case "radio-checked_2":
                    hex = "EA55";
                    break;
                case "radio-unchecked":
                    hex = "EA56";
                    break;
                case "crop":
                    hex = "EA57";
                    break;
                case "make-group":
                    hex = "EA58";
                    break;
                case "ungroup":
                    hex = "EA59";
                    break;
                case "scissors":
                    hex = "EA5A";
                    break;
                case "filter":
                    hex = "EA5B";
                    break;
                case "font":
                    hex = "EA5C";
                    break;
                case "ligature":
                    hex = "EA5D";
                    break;
                case "ligature_2":
                    hex = "EA5E";
                    break;
                case "text-height":
                    hex = "EA5F";
                    break;
                case "text-width":
                    hex = "EA60";
                    break;
                case "font-size":
                    hex = "EA61";
                    break;
                case "bold":
                    hex = "EA62";
                    break;
                case "underline":
                    hex = "EA63";
                    break;
                case "italic":
                    hex = "EA64";
                    break;
                case "strikethrough":
                    hex = "EA65";
                    break;
                case "omega":
                    hex = "EA66";
                    break;
                case "sigma":
                    hex = "EA67";
                    break;
                case "page-break":
                    hex = "EA68";
                    break;
                case "superscript":
                    hex = "EA69";
                    break;
                case "subscript":
                    hex = "EA6A";
                    break;
                case "superscript_2":
                    hex = "EA6B";
                    break;
                case "subscript_2":
                    hex = "EA6C";
                    break;
                case "text-color":
                    hex = "EA6D";
                    break;
                case "pagebreak":
                    hex = "EA6E";
                    break;
                case "clear-formatting":
                    hex = "EA6F";
                    break;
                case "table":
                    hex = "EA70";
                    break;
                case "table_2":
                    hex = "EA71";
                    break;
                case "insert-template":
                    hex = "EA72";
                    break;
                case "pilcrow":
                    hex = "EA73";
                    break;
                case "ltr":
                    hex = "EA74";
                    break;
                case "rtl":
                    hex = "EA75";
                    break;
                case "section":
                    hex = "EA76";
                    break;
                case "paragraph-left":
                    hex = "EA77";
                    break;
                case "paragraph-center":
                    hex = "EA78";
                    break;
                case "paragraph-right":
                    hex = "EA79";
                    break;
                case "paragraph-justify":
                    hex = "EA7A";
                    break;
                case "indent-increase":
                    hex = "EA7B";
                    break;
                case "indent-decrease":
                    hex = "EA7C";
                    break;
                case "share":
                    hex = "EA7D";
                    break;
                case "new-tab":
                    hex = "EA7E";
                    break;
                case "embed":
                    hex = "EA7F";
                    break;
                case "embed_2":
                    hex = "EA80";
                    break;
                case "terminal":
                    hex = "EA81";
                    break;
                case "share_2":
                    hex = "EA82";
                    break;
                case "mail":
                    hex = "EA83";
                    break;
                case "mail_2":
                    hex = "EA84";
                    break;
                case "mail_3":
                    hex = "EA85";
                    break;
                case "mail_4":
                    hex = "EA86";
                    break;
                case "amazon":
                    hex = "EA87";
                    break;
                case "google":
                    hex = "EA88";
                    break;
                case "google_2":
                    hex = "EA89";
                    break;
                case "google_3":
                    hex = "EA8A";
                    break;
                case "google-plus":
                    hex = "EA8B";
                    break;
                case "google-plus_2":
                    hex = "EA8C";
                    break;
                case "google-plus_3":
                    hex = "EA8D";
                    break;
                case "hangouts":
                    hex = "EA8E";
                    break;
                case "google-drive":
                    hex = "EA8F";
                    break;
                case "facebook":
                    hex = "EA90";
                    break;
                case "facebook_2":
                    hex = "EA91";
                    break;
                case "instagram":
                    hex = "EA92";
                    break;
                case "whatsapp":
                    hex = "EA93";
                    break;
                case "spotify":
                    hex = "EA94";
                    break;
                case "telegram":
                    hex = "EA95";
                    break;
                case "twitter":
                    hex = "EA96";
                    break;
                case "vine":
                    hex = "EA97";
                    break;
                case "vk":
                    hex = "EA98";
                    break;
                case "renren":
                    hex = "EA99";
                    break;
                case "sina-weibo":
                    hex = "EA9A";
                    break;
                case "feed_2":
                    hex = "EA9B";
                    break;
                case "feed_3":
                    hex = "EA9C";
                    break;
                case "youtube":
                    hex = "EA9D";
                    break;
                case "youtube_2":
                    hex = "EA9E";
                    break;
                case "twitch":
                    hex = "EA9F";
                    break;
                case "vimeo":
                    hex = "EAA0";
                    break;
                case "vimeo_2":
                    hex = "EAA1";
                    break;
                case "lanyrd":
                    hex = "EAA2";
                    break;
                case "flickr":
                    hex = "EAA3";
                    break;
                case "flickr_2":
                    hex = "EAA4";
                    break;
                case "flickr_3":
                    hex = "EAA5";
                    break;
                case "flickr_4":
                    hex = "EAA6";
                    break;
                case "dribbble":
                    hex = "EAA7";
                    break;
                case "behance":
                    hex = "EAA8";
                    break;
                case "behance_2":
                    hex = "EAA9";
                    break;
                case "deviantart":
                    hex = "EAAA";
                    break;
                // A label may start with a digit, as "500px" does, because the switch compares
                // strings and not identifiers.
                case "500px":
                    hex = "EAAB";
                    break;
                case "steam":
                    hex = "EAAC";
                    break;
                case "steam_2":
                    hex = "EAAD";
                    break;
                case "dropbox":
                    hex = "EAAE";
                    break;
                case "onedrive":
                    hex = "EAAF";
                    break;
                case "github":
                    hex = "EAB0";
                    break;
                case "npm":
                    hex = "EAB1";
                    break;
                case "basecamp":
                    hex = "EAB2";
                    break;
                case "trello":
                    hex = "EAB3";
                    break;
                case "wordpress":
                    hex = "EAB4";
                    break;
                case "joomla":
                    hex = "EAB5";
                    break;
                case "ello":
                    hex = "EAB6";
                    break;
                case "blogger":
                    hex = "EAB7";
                    break;
                case "blogger_2":
                    hex = "EAB8";
                    break;
                case "tumblr":
                    hex = "EAB9";
                    break;
                case "tumblr_2":
                    hex = "EABA";
                    break;
                case "yahoo":
                    hex = "EABB";
                    break;
                case "yahoo_2":
                    hex = "EABC";
                    break;
                case "tux":
                    hex = "EABD";
                    break;
                case "apple":
                    hex = "EABE";
                    break;
                case "finder":
                    hex = "EABF";
                    break;
                case "android":
                    hex = "EAC0";
                    break;
                case "windows":
                    hex = "EAC1";
                    break;
                case "windows8":
                    hex = "EAC2";
                    break;
                case "soundcloud":
                    hex = "EAC3";
                    break;
                case "soundcloud_2":
                    hex = "EAC4";
                    break;
                case "skype":
                    hex = "EAC5";
                    break;
                case "reddit":
                    hex = "EAC6";
                    break;
                case "hackernews":
                    hex = "EAC7";
                    break;
                case "wikipedia":
                    hex = "EAC8";
                    break;
                case "linkedin":
                    hex = "EAC9";
                    break;
                case "linkedin_2":
                    hex = "EACA";
                    break;
                case "lastfm":
                    hex = "EACB";
                    break;
                case "lastfm_2":
                    hex = "EACC";
                    break;
                case "delicious":
                    hex = "EACD";
                    break;
                case "stumbleupon":
                    hex = "EACE";
                    break;
                case "stumbleupon_2":
                    hex = "EACF";
                    break;
                case "stackoverflow":
                    hex = "EAD0";
                    break;
                case "pinterest":
                    hex = "EAD1";
                    break;
                case "pinterest_2":
                    hex = "EAD2";
                    break;
                case "xing":
                    hex = "EAD3";
                    break;
                case "xing_2":
                    hex = "EAD4";
                    break;
                case "flattr":
                    hex = "EAD5";
                    break;
                case "foursquare":
                    hex = "EAD6";
                    break;
                case "yelp":
                    hex = "EAD7";
                    break;
                case "paypal":
                    hex = "EAD8";
                    break;
                case "chrome":
                    hex = "EAD9";
                    break;
                case "firefox":
                    hex = "EADA";
                    break;
                case "IE":
                    hex = "EADB";
                    break;
                case "edge":
                    hex = "EADC";
                    break;
                case "safari":
                    hex = "EADD";
                    break;
                case "opera":
                    hex = "EADE";
                    break;
                case "file-pdf":
                    hex = "EADF";
                    break;
                case "file-openoffice":
                    hex = "EAE0";
                    break;
                case "file-word":
                    hex = "EAE1";
                    break;
                case "file-excel":
                    hex = "EAE2";
                    break;
                case "libreoffice":
                    hex = "EAE3";
                    break;
                case "html-five":
                    hex = "EAE4";
                    break;
                case "html-five_2":
                    hex = "EAE5";
                    break;
                case "css3":
                    hex = "EAE6";
                    break;
                case "git":
                    hex = "EAE7";
                    break;
                case "codepen":
                    hex = "EAE8";
                    break;
                case "svg":
                    hex = "EAE9";
                    break;
                // This is the last case. Every value in the table has exactly four hex digits,
                // which fit in the 16 bits that short.Parse reads below.
                case "IcoMoon":
                    hex = "EAEA";
                    break;
                // No case matched, so key itself is drawn as text in the icon font. For example,
                // "Hello" is measured as five characters and scaled until its larger side fits
                // size, which squeezes all five into the square.
                default:
                    // This branch returns straight away and skips the hex parse, which would fail
                    // on the empty hex string.
                    return BmpFromVectorFromFont(size, key, col);
            }
            // With AllowHexSpecifier, short.Parse reads the four digits as raw 16-bit two's
            // complement. "EAEB" therefore parses to -5397 instead of overflowing (0xEAEB is
            // 60139, and 60139 - 65536 = -5397). The cast to char, unchecked by default, keeps the
            // same 16 bits and gives back code 60139. Values up to "7FFF" stay positive, and
            // higher ones go negative and come back the same way.
            var c = (char)short.Parse(hex, System.Globalization.NumberStyles.AllowHexSpecifier);
            // c.ToString() produces a one-character string, so the measuring and scaling below
            // work on exactly one glyph. The default branch, by contrast, may pass a string of
            // many characters.
            return BmpFromVectorFromFont(size, c.ToString(), col);
        }
        // ====================================================================================================
        /// <summary>
        /// Returns a vector (font) glyph
        /// </summary>
        /// <param name="size">size in px</param>
        /// <param name="s">glyph char</param>
        /// <param name="col">Font Color</param>
        /// <returns></returns>
        private static Bitmap BmpFromVectorFromFont(int size, string s, Color col)
        {

            //We create a base font of size 1 that we will stretch afterwards
            //Create a private font to load the icons
            using var pfc = new PrivateFontCollection();
            // The font file is read from disk on every call, by joining BaseDirectory and the
            // relative path with no separator added. The collection is declared with using, so it
            // stays alive until the method returns, after DrawString has used a font built from
            // its family.
            pfc.AddFontFile(AppDomain.CurrentDomain.BaseDirectory + "RSC/icons.ttf");
            // Takes the first family in the collection. Font(FontFamily, float) measures its size
            // in points, so this is a 1-point font. It serves only as a yardstick: measuring text
            // at size 1 gives the text's size per point, and dividing by that gives the scale.
            using var baseFont = new Font(pfc.Families[0], 1);

            // The bitmap is square, with width and height both equal to size. Bitmap(int, int)
            // creates a 32-bit ARGB image that starts fully transparent. Nothing fills the
            // background, so every pixel outside the glyph stays transparent.
            var bmp = new Bitmap(size, size);
            // The Graphics object draws onto bmp and is disposed when the method returns. That
            // happens after DrawString, so the drawing is finished before the returned bitmap is
            // used.
            using var g = Graphics.FromImage(bmp);

            // MeasureString reports the layout box of s, including the font's spacing around the
            // glyph, in the Graphics object's page units. Because baseFont is 1 point, d is the
            // box size per point of font size.
            var d = g.MeasureString(s, baseFont);
            // Scales by the larger side so the box fits in both directions. Example: if d is 1.4
            // wide by 1.6 high and size is 32, Math.Max picks 1.6 and the new em size is 32 / 1.6
            // = 20. At that size the measured box is about 28 by 32, because text size grows
            // linearly with em size.
            using var font = new Font(baseFont.FontFamily, size / Math.Max(d.Height, d.Width));

            // Anti-aliasing is set before DrawString because the hint only affects later drawing.
            // The measurement above ran with the default hint, so the sizing and the final
            // rendering can differ by a fraction of a pixel.
            g.TextRenderingHint = TextRenderingHint.AntiAlias;

            // The brush colour is used as given, including its alpha. A half-transparent col gives
            // a half-transparent glyph on the transparent background.
            using var brush = new SolidBrush(col);
            // The layout box starts at x = 0 and y = size / 8, for example 4 px down when size is
            // 32. Because the box height is already scaled to about size, the lowest eighth of the
            // box lies past the bottom edge of the bitmap.
            g.DrawString(s, font, brush, 0, size / 8f);
            // The font, brush, Graphics and font collection are disposed on return in the reverse
            // order of their declarations; bmp is not. The caller receives the only reference and
            // is responsible for disposing it.
            return bmp;
        }


        // ====================================================================================================
        public static Bitmap MergedBitmaps(Bitmap bmp1, Bitmap bmp2, int align = 0, bool merge = true)
        {
            // The result takes the larger width and the larger height separately. Example: with a
            // 32x32 bmp1 and a 16x40 bmp2, bmp3 is 32x40. Its pixels start fully transparent, so
            // any area covered by neither input stays transparent.
            var bmp3 = new Bitmap(Math.Max(bmp1.Width, bmp2.Width), Math.Max(bmp1.Height, bmp2.Height));
            using (var g = Graphics.FromImage(bmp3))
            {
                // bmp1 is drawn first at the origin with the default blending mode. Because bmp3
                // is still empty at this point, bmp1's pixels, including their alpha, end up in
                // bmp3 as they are.
                g.DrawImage(bmp1, Point.Empty);
                // The compositing mode is changed only after bmp1 has been drawn, so the choice
                // affects only how bmp2 lands on top.
                if (!merge)
                {
                    // SourceCopy writes bmp2's pixels, alpha included, over whatever is beneath.
                    // Transparent parts of bmp2 therefore erase bmp1 inside bmp2's rectangle
                    // instead of letting it show through. With merge true, the default SourceOver
                    // blends bmp2 onto bmp1.
                    g.CompositingMode = CompositingMode.SourceCopy;
                }
                // Only the values 0 to 3 are handled. Any other align leaves bmp2 undrawn, and the
                // result is bmp1 on a canvas that may be larger than bmp1.
                if (align == 0)
                {
                    g.DrawImage(bmp2, new Point(0, 0));
                }
                else if (align == 1)
                {
                    // The x offset aligns bmp2's right edge with bmp1's right edge. Example: bmp1
                    // 32 wide and bmp2 12 wide gives x = 20. If bmp2 is wider, say 40 against 32,
                    // x = -8: bmp2's left 8 columns fall off the canvas, and columns 32 to 39 of
                    // the 40-wide result stay empty.
                    g.DrawImage(bmp2, new Point(bmp1.Width - bmp2.Width, 0));
                }
                else if (align == 2)
                {
                    // Aligns bmp2's bottom edge with bmp1's bottom edge. Example: bmp1 32 high and
                    // bmp2 10 high gives y = 22. A taller bmp2 gets a negative y and is cut off at
                    // the top in the same way as the negative x above.
                    g.DrawImage(bmp2, new Point(0, bmp1.Height - bmp2.Height));
                }
                else if (align == 3)
                {
                    // Both offsets are computed from bmp1. Example: a 32x32 bmp1 with a 12x12
                    // badge puts the badge at (20, 20), so it fills the bottom-right corner
                    // exactly.
                    g.DrawImage(bmp2, new Point(bmp1.Width - bmp2.Width, bmp1.Height - bmp2.Height));
                }
            }
            // The Graphics object is already disposed by the using block, so the drawing is
            // complete. The caller owns bmp3 and must dispose it, separately from bmp1 and bmp2.
            return bmp3;
        }
    }
}
