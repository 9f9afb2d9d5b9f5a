/*
 * Holds one link of a lexer entry: the command it gives the parser and how the command's
 * argument is taken from the text that the entry matched.
 */
using System.Text.RegularExpressions;

namespace BeldeNia
{
    public class ncLexerLink
    {
        public enum CmdType
        {
            None, BlockNumber, NextIsExpression, NextIsScaled,
            // moves
            Rapid, Linear, CircularCW, CircularCCW, CircularAPT, RapidOrLinear, MachPos, Dwell,
            SwitchToRapid, SwitchToLinear, SwitchToCircularCW, SwitchToCircularCCW,
            MacroMove, MacroMoveType,
            AxisX, AxisY, AxisZ, AxisXRel, AxisYRel, AxisZRel, Rot1, Rot2, Rot3,
            ArcCenterX, ArcCenterY, ArcCenterZ, ArcRadius, ArcVecX, ArcVecY, ArcVecZ,
            // modes
            SetXYZAbsolute, SetXYZRelative, SetIJKAbsolute, SetIJKRelative, SetRotAbsolute, SetRotRelative,
            SetWorkingPlaneXY, SetWorkingPlaneXZ, SetWorkingPlaneYZ, MatSideNone, MatSideLeft, MatSideRight,
            SetFeedRate, SetFeedRateModeNormal, SetFeedRateModeInverted, SetSpindleSpeed, ToolCallByNumber,
            // references, offsets, scale and rotation
            SetHome, Home, HomeByPoint, SetReference, ResetReference, WorkOffset, WorkOffsetFromTable,
            Scale, ScaleX, ScaleY, ScaleZ, ScaleUniform, ResetScale, Rotate, RotateAngle, ResetRotate,
            // drilling cycles
            DrillCycle, DrillCycleReset, DrillCycleRetractionIni, DrillCycleRetractionR,
            DrillCycleRetractionValue, DrillCycleRepetitions,
            // stock
            SetStockDim, SetXMinMat, SetXMaxMat, SetYMinMat, SetYMaxMat, SetZMinMat, SetZMaxMat,
            // bevel cutting
            SetBevel, SetBevelAngleA, SetBevelAngleB, StartTangentTracking, EndTangentTracking,
            TangentToNext, TangentToPrevious, CallBevelSequence, BevelSequenceTargetAngleA,
            // subprograms, variables and program flow
            SubStart, SubEnd, SubName, SubCall, SubRepetitions, Goto,
            SetVar, SetVarName, SetVarValue, SetVarExpression,
            ControlIf, ControlElseIf, ControlElse, ControlEndIf, ControlWhile, ControlEndWhile,
            ControlCondition, ControlEndAtLineEnd, ControlCall
        }

        // a regular expression matched inside the entry's text, or the argument itself
        public string Pattern;
        public CmdType Cmd;
        // true: the argument is what Pattern matches; false: Pattern is the argument
        public bool IsRegex;
        // which match of Pattern gives the argument (0 is the first)
        public int MatchNumber;

        // Pattern as built, again when Pattern changes
        private Regex regex;
        private string regexPattern;

        public ncLexerLink() { }

        public ncLexerLink(string pattern, CmdType cmd, bool isRegex, int matchNumber = 0)
        {
            Pattern = pattern;
            Cmd = cmd;
            IsRegex = isRegex;
            MatchNumber = matchNumber;
        }

        /// <summary>
        /// The argument for an entry's matched text; empty when the pattern does not match there.
        /// </summary>
        internal string GetArgument(string text)
        {
            if (!IsRegex)
                return Pattern;
            Match match = GetNthMatch(text);
            return match.Success ? match.Value : string.Empty;
        }

        /// <summary>
        /// Offset and length of the argument inside an entry's matched text ({0, 0} for none).
        /// </summary>
        public int[] GetMatch(string text)
        {
            Match match = IsRegex ? GetNthMatch(text) : Match.Empty;
            return match.Success ? new int[] { match.Index, match.Length } : new int[] { 0, 0 };
        }

        public ncLexerLink Clone()
        {
            return (ncLexerLink)MemberwiseClone();
        }

        private Match GetNthMatch(string text)
        {
            if (!ReferenceEquals(regexPattern, Pattern))
            {
                regex = new Regex(Pattern);
                regexPattern = Pattern;
            }
            Match match = regex.Match(text);
            for (int i = 0; i < MatchNumber && match.Success; i++)
                match = match.NextMatch();
            return match;
        }
    }
}
