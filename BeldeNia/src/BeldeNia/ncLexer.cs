/*
 * Holds a machine's lexer: the ordered list of entries that recognise the tokens of an NC line.
 * At a position in a line the entry with the longest match there wins (the first in list order
 * among equally long ones); its links give the parser's commands and their arguments.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace BeldeNia
{
    public class ncLexer
    {
        public List<ncLexerEntry> LexerEntries = new List<ncLexerEntry>();

        public ncLexer Clone()
        {
            ncLexer clone = (ncLexer)MemberwiseClone();
            clone.LexerEntries = LexerEntries.Select(x => x.Clone()).ToList();
            return clone;
        }

        /// <summary>
        /// Reads the token at pos of line. When an entry matches there, each of its links adds its
        /// command and argument, shift gets how far the caller moves on (the token's length) and
        /// length 0, as the caller goes on at pos + shift + length. Nothing changes when no entry
        /// matches.
        /// </summary>
        public void ncLexerGetLink(string line, int pos, ref int length, ref int shift, ref List<string> arguments, ref List<ncLexerLink.CmdType> commands)
        {
            Match match;
            int id = FindEntry(line, pos, out match);
            if (id < 0)
                return;
            foreach (ncLexerLink link in LexerEntries[id].Links)
            {
                commands.Add(link.Cmd);
                arguments.Add(link.GetArgument(match.Value));
            }
            shift = match.Length;
            length = 0;
        }

        /// <summary>
        /// Rows {start, length, entry index} that cover the whole line in order; text that no entry
        /// matches gets the index -1.
        /// </summary>
        public int[,] GetLineStyleTable(string line)
        {
            List<int[]> rows = new List<int[]>();
            int pos = 0;
            while (pos < line.Length)
            {
                Match match;
                int id = FindEntry(line, pos, out match);
                int length = id >= 0 ? match.Length : 1;
                if (id < 0 && rows.Count > 0 && rows.Last()[2] < 0)
                    rows.Last()[1]++;
                else
                    rows.Add(new int[] { pos, length, id });
                pos += length;
            }
            int[,] table = new int[rows.Count, 3];
            for (int i = 0; i < rows.Count; i++)
                for (int j = 0; j < 3; j++)
                    table[i, j] = rows[i][j];
            return table;
        }

        // Index of the entry with the longest match at pos (the first of them in list order), or -1.
        // The longest wins because the word patterns have no end: G17 also matches the G1 entry.
        private int FindEntry(string line, int pos, out Match match)
        {
            int id = -1;
            match = null;
            for (int i = 0; i < LexerEntries.Count; i++)
            {
                Match m = LexerEntries[i].GetRegex().Match(line, pos);
                if (m.Index == pos && m.Length > (match == null ? 0 : match.Length))
                {
                    id = i;
                    match = m;
                }
            }
            return id;
        }
    }
}
