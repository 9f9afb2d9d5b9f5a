/*
 * Holds one lexer entry: a name, the colour of its text in the editor, the regular expression
 * of the token it recognises, and the links that turn the token into parser commands.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace BeldeNia
{
    public class ncLexerEntry
    {
        public string CmdName;

        [XmlIgnore]
        public Color Color;

        // the colour as ARGB, for saving
        public int ColorArgb { get { return Color.ToArgb(); } set { Color = Color.FromArgb(value); } }

        public string Pattern;
        public bool KeepIfFound;
        public List<ncLexerLink> Links = new List<ncLexerLink>();

        // Pattern tied to the start position (\G), so that it is tried there only; built again
        // when Pattern changes
        private Regex regex;
        private string regexPattern;

        public ncLexerEntry() { }

        public ncLexerEntry(Color color, string name, string pattern, bool keepIfFound = false)
        {
            Color = color;
            CmdName = name;
            Pattern = pattern;
            KeepIfFound = keepIfFound;
        }

        /// <summary>
        /// An entry with a single link.
        /// </summary>
        public ncLexerEntry(Color color, string name, string pattern, string linkPattern, ncLexerLink.CmdType cmd, bool isRegex, int matchNumber)
            : this(color, name, pattern)
        {
            Links.Add(new ncLexerLink(linkPattern, cmd, isRegex, matchNumber));
        }

        internal Regex GetRegex()
        {
            if (!ReferenceEquals(regexPattern, Pattern))
            {
                regex = new Regex(@"\G" + Pattern);
                regexPattern = Pattern;
            }
            return regex;
        }

        public ncLexerEntry Clone()
        {
            ncLexerEntry clone = (ncLexerEntry)MemberwiseClone();
            clone.Links = Links.Select(x => x.Clone()).ToList();
            return clone;
        }
    }
}
