/*
 * Evaluates a text expression to a double in three passes. Tokenize scans characters into number,
 * parenthesis, operator and function tokens using the tokens table. ToPostfix reorders those
 * tokens into postfix with an operator stack, guided by precedence and associativity. Evaluate
 * then runs the postfix list on a value stack. Comparison and logical operators yield 1 or 0,
 * equality-style tests use the tolerance field, trigonometric functions scale angles by
 * angleFactor, and several malformed inputs make Evaluate return 0.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using App.Resources;

namespace Calculator
{
    /// <summary>
    /// Holds its angle factor and tolerance for its lifetime, so one instance evaluates any number
    /// of expressions under the same settings.
    /// </summary>
    class ExpressionEvaluator
    {
        /// <summary>
        /// Multiplies the argument of Cos, Sin and Tan and divides the result of Acos, Asin and
        /// Atan; for example, with π/180, sin 90 becomes Math.Sin(π/2) = 1.
        /// </summary>
        double angleFactor;
        /// <summary>
        /// Two values closer than this count as equal in Equal, NotEqual, GreaterOrEqual,
        /// LessOrEqual, And and Or.
        /// </summary>
        double tolerance;
        /// <summary>
        /// Invariant culture with NumberStyles.Number makes parsing ignore the machine's locale, so
        /// the decimal point is always '.'.
        /// </summary>
        readonly static NumberStyles numberStyles = NumberStyles.Number;
        readonly static CultureInfo culture = CultureInfo.InvariantCulture;
        /// <summary>
        /// Maps each operator, function and parenthesis spelling to a shared prototype Token;
        /// precedence runs And/Or 1, comparisons 2, Add/Subtract 3, Multiply/Divide 4, Power 5, and
        /// only Power is right-associative. Tokenize matches input against the keys, and the same
        /// instances are yielded every time they appear.
        /// </summary>
        IDictionary<string, Token> tokens = new Dictionary<string, Token>() {
            { StringTable.GetString7(), new Token(StringTable.GetString7(), TokenKind.Parenthesis, OperationKind.None, 0, false)},
            { StringTable.GetString6(), new Token(StringTable.GetString6(), TokenKind.Parenthesis, OperationKind.CloseParen, 0, false)},
            { StringTable.GetString424(), new Token(StringTable.GetString425(), TokenKind.Function, OperationKind.Abs, 0, false)},
            { StringTable.GetString426(), new Token(StringTable.GetString427(), TokenKind.Function, OperationKind.Floor, 0, false)},
            { StringTable.GetString428(), new Token(StringTable.GetString429(), TokenKind.Function, OperationKind.Ceiling, 0, false)},
            { StringTable.GetString430(), new Token(StringTable.GetString431(), TokenKind.Function, OperationKind.Round, 0, false)},
            { StringTable.GetString432(), new Token(StringTable.GetString433(), TokenKind.Function, OperationKind.Sqrt, 0, false)},
            { StringTable.GetString434(), new Token(StringTable.GetString435(), TokenKind.Function, OperationKind.Square, 0, false)},
            { StringTable.GetString436(), new Token(StringTable.GetString437(), TokenKind.Function, OperationKind.Log10, 0, false)},
            { StringTable.GetString438(), new Token(StringTable.GetString439(), TokenKind.Function, OperationKind.Exp, 0, false)},
            { StringTable.GetString440(), new Token(StringTable.GetString441(), TokenKind.Function, OperationKind.Cos, 0, false)},
            { StringTable.GetString442(), new Token(StringTable.GetString443(), TokenKind.Function, OperationKind.Sin, 0, false)},
            { StringTable.GetString444(), new Token(StringTable.GetString445(), TokenKind.Function, OperationKind.Tan, 0, false)},
            { StringTable.GetString446(), new Token(StringTable.GetString447(), TokenKind.Function, OperationKind.Acos, 0, false)},
            { StringTable.GetString448(), new Token(StringTable.GetString449(), TokenKind.Function, OperationKind.Asin, 0, false)},
            { StringTable.GetString450(), new Token(StringTable.GetString451(), TokenKind.Function, OperationKind.Atan, 0, false)},
            { StringTable.GetString452(), new Token(StringTable.GetString452(), TokenKind.Operator, OperationKind.Add, 3, false)},
            { StringTable.GetString453(), new Token(StringTable.GetString453(), TokenKind.Operator, OperationKind.Subtract, 3, false)},
            { StringTable.GetString454(), new Token(StringTable.GetString454(), TokenKind.Operator, OperationKind.Multiply, 4, false)},
            { StringTable.GetString455(), new Token(StringTable.GetString455(), TokenKind.Operator, OperationKind.Divide, 4, false)},
            { StringTable.GetString456(), new Token(StringTable.GetString456(), TokenKind.Operator, OperationKind.Power, 5, true)},
            { StringTable.GetString457(), new Token(StringTable.GetString458(), TokenKind.Operator, OperationKind.And, 1, false)},
            { StringTable.GetString459(), new Token(StringTable.GetString460(), TokenKind.Operator, OperationKind.Or, 1, false)},
            { StringTable.GetString461(), new Token(StringTable.GetString462(), TokenKind.Operator, OperationKind.Equal, 2, false)},
            { StringTable.GetString463(), new Token(StringTable.GetString464(), TokenKind.Operator, OperationKind.NotEqual, 2, false)},
            { StringTable.GetString465(), new Token(StringTable.GetString466(), TokenKind.Operator, OperationKind.GreaterOrEqual, 2, false)},
            { StringTable.GetString467(), new Token(StringTable.GetString468(), TokenKind.Operator, OperationKind.LessOrEqual, 2, false)},
            { StringTable.GetString469(), new Token(StringTable.GetString470(), TokenKind.Operator, OperationKind.Greater, 2, false)},
            { StringTable.GetString471(), new Token(StringTable.GetString472(), TokenKind.Operator, OperationKind.Less, 2, false)},
        };
        /// <summary>
        /// The tolerance defaults to 1e-6 when the caller gives none.
        /// </summary>
        internal ExpressionEvaluator(double angleFactor, double tolerance = 1.0E-06)
        {
            this.angleFactor = angleFactor;
            this.tolerance = tolerance;
        }
        internal double Evaluate(string expression)
        {
            var result = 0.0d;
            var parsed = default(bool);
            // Both lists are materialized so the lazy iterators run fully before evaluation
            // starts.
            var postfix = Tokenize(expression).ToList();
            postfix = ToPostfix(postfix).ToList();
            var stack = new Stack<double>();
            // Each number is pushed; each operator pops two values and each function pops one, and
            // the result is pushed back. For example, 2+3*4 becomes 2 3 4 * + and evaluates to 14.
            foreach (Token token in postfix) {
                switch (token.Kind) {
                    case TokenKind.Number:
                        // The result is reused as the parse target, so a successful parse also
                        // leaves it holding the last pushed value.
                        parsed = double.TryParse(token.Text, numberStyles, culture, out result);
                        // Text that is not a valid number, such as 1.2.3 gathered from digits and
                        // dots, ends evaluation with 0.
                        if (parsed == false) {
                            return 0;
                        }
                        stack.Push(result);
                        break;
                    case TokenKind.Operator:
                        if (stack.Count() < 2) {
                            // With fewer than two operands, a Subtract acts as unary negation of
                            // the top value, so the postfix 5 - yields -5; every other operator in
                            // that position yields 0.
                            if (token.Operation == OperationKind.Subtract) {
                                result = -1 * stack.Pop();
                                stack.Push(result);
                                break;
                            }
                            return 0;
                        }
                        // The right operand is popped first because it was pushed last, which
                        // keeps left - right and left / right in source order.
                        var right = stack.Pop();
                        var left = stack.Pop();
                        switch (token.Operation) {
                            case OperationKind.Add:
                                result = left + right;
                                break;
                            case OperationKind.Subtract:
                                result = left - right;
                                break;
                            case OperationKind.Multiply:
                                result = left * right;
                                break;
                            case OperationKind.Divide:
                                result = left / right;
                                break;
                            case OperationKind.Power:
                                result = Math.Pow(left, right);
                                break;
                            case OperationKind.Equal:
                                // Equality is approximate; with the default tolerance, 0.1+0.2
                                // compared with 0.3 gives 1.
                                if (Math.Abs(left - right) < tolerance) {
                                    result = 1;
                                }
                                else {
                                    result = 0;
                                }
                                break;
                            case OperationKind.NotEqual:
                                if (Math.Abs(left - right) > tolerance) {
                                    result = 1;
                                }
                                else {
                                    result = 0;
                                }
                                break;
                            case OperationKind.GreaterOrEqual:
                                // This differs from Greater only by also accepting values within
                                // tolerance, so 1 and 1.0000001 pass here but not in Greater.
                                if (left > right || Math.Abs(left - right) < tolerance) {
                                    result = 1;
                                }
                                else {
                                    result = 0;
                                }
                                break;
                            case OperationKind.LessOrEqual:
                                if (left < right || Math.Abs(left - right) < tolerance) {
                                    result = 1;
                                }
                                else {
                                    result = 0;
                                }
                                break;
                            case OperationKind.Greater:
                                if (left > right) {
                                    result = 1;
                                }
                                else {
                                    result = 0;
                                }
                                break;
                            case OperationKind.Less:
                                if (left < right) {
                                    result = 1;
                                }
                                else {
                                    result = 0;
                                }
                                break;
                            case OperationKind.And:
                                // Only values within tolerance of 1 count as true, so 2 combined
                                // with 1 gives 0, not 1.
                                if (Math.Abs(left - 1) < tolerance && Math.Abs(right - 1) < tolerance) {
                                    result = 1;
                                }
                                else {
                                    result = 0;
                                }
                                break;
                            case OperationKind.Or:
                                if (Math.Abs(left - 1) < tolerance || Math.Abs(right - 1) < tolerance) {
                                    result = 1;
                                }
                                else {
                                    result = 0;
                                }
                                break;
                        }
                        stack.Push(result);
                        break;
                    case TokenKind.Function:
                        if (stack.Count() < 1) {
                            return 0;
                        }
                        switch (token.Operation) {
                            case OperationKind.Abs:
                                result = Math.Abs(stack.Pop());
                                break;
                            case OperationKind.Floor:
                                result = Math.Floor(stack.Pop());
                                break;
                            case OperationKind.Ceiling:
                                result = Math.Ceiling(stack.Pop());
                                break;
                            case OperationKind.Round:
                                result = Math.Round(stack.Pop());
                                break;
                            case OperationKind.Sqrt:
                                result = Math.Sqrt(stack.Pop());
                                break;
                            case OperationKind.Square:
                                result = Math.Pow(stack.Pop(), 2);
                                break;
                            case OperationKind.Log10:
                                result = Math.Log10(stack.Pop());
                                break;
                            case OperationKind.Exp:
                                result = Math.Exp(stack.Pop());
                                break;
                            case OperationKind.Cos:
                                result = Math.Cos(angleFactor * stack.Pop());
                                break;
                            case OperationKind.Sin:
                                result = Math.Sin(angleFactor * stack.Pop());
                                break;
                            case OperationKind.Tan:
                                result = Math.Tan(angleFactor * stack.Pop());
                                break;
                            case OperationKind.Acos:
                                // Inverse functions divide by angleFactor so their result comes
                                // back in the same angle unit that the forward functions accept.
                                result = Math.Acos(stack.Pop()) / angleFactor;
                                break;
                            case OperationKind.Asin:
                                result = Math.Asin(stack.Pop()) / angleFactor;
                                break;
                            case OperationKind.Atan:
                                result = Math.Atan(stack.Pop()) / angleFactor;
                                break;
                        }
                        stack.Push(result);
                        break;
                }
            }
            // The value returned is the one computed or pushed last, not a check that exactly one
            // value is left; an empty expression yields 0.
            return result;
        }
        /// <summary>
        /// This is the shunting-yard pop rule. A left-associative operator pops stacked operators
        /// of equal or higher precedence, so 8-3-2 gives 8 3 - 2 - = 3. Power pops only higher
        /// precedence, so 2^3^2 gives 2 3 2 ^ ^ = 2^9 = 512.
        /// </summary>
        bool ShouldPopOperator(Token current, Token top)
        {
            if (current.IsRightAssociative ? current.Precedence < top.Precedence : !(current.Precedence > top.Precedence)) {
                return true;
            }
            else {
                return false;
            }
        }
        /// <summary>
        /// Alternates between two modes. In operand mode, digits, dots and a leading minus
        /// accumulate into a number. In the other mode, characters accumulate while the buffer
        /// stays a prefix of some table key. At each mode change the current character is
        /// reprocessed through the again flag, so no character is consumed twice or skipped at a
        /// boundary.
        /// </summary>
        IEnumerable<Token> Tokenize(string expression)
        {
            var buffer = new StringBuilder();
            // Scanning starts in operand mode, so names and parentheses are reached by flushing an
            // empty buffer and switching modes.
            var expectOperand = true;
            // The starting previous token is an operator, so a minus at the very start of the
            // input is read as a sign.
            var last = new Token(StringTable.GetString0(), TokenKind.Operator, OperationKind.Add);
            using (var reader = new StringReader(expression)) {
                var code = -1;
                while ((code = reader.Read()) != -1) {
                    var ch = (char)code;
                    if (char.IsWhiteSpace(ch)) {
                        continue;
                    }
                    var again = true;
                    while (again) {
                        again = false;
                        if (expectOperand) {
                            if (char.IsDigit(ch) || ch == '.') {
                                buffer.Append(ch);
                            }
                            else if (ch == '-' && buffer.Length == 0 && (last.Kind == TokenKind.Operator || last.Operation == OperationKind.None)) {
                                buffer.Append(ch);
                            }
                            else {
                                if (buffer.Length > 0) {
                                    // A buffer holding only the Subtract text means the sign was
                                    // not followed by digits. After an operator or an opening
                                    // parenthesis it becomes a number token from the string table
                                    // followed by Multiply, turning the sign into a product;
                                    // otherwise it is emitted as Subtract.
                                    if (buffer.ToString() == StringTable.GetString453()) {
                                        if (last.Operation == OperationKind.None || last.Kind == TokenKind.Operator) {
                                            yield return new Token(StringTable.GetString269(), TokenKind.Number, OperationKind.Value);
                                            last = new Token(StringTable.GetString454(), TokenKind.Operator, OperationKind.Multiply);
                                            yield return last;
                                        }
                                        else {
                                            last = tokens[StringTable.GetString453()];
                                            yield return last;
                                        }
                                    }
                                    else {
                                        last = new Token(buffer.ToString(), TokenKind.Number, OperationKind.Value);
                                        yield return last;
                                    }
                                    buffer.Clear();
                                }
                                expectOperand = false;
                                again = true;
                            }
                        }
                        else {
                            // Matching is greedy: a character is kept while buffer plus character
                            // still starts some key, so a longer key wins over a shorter key that
                            // is its prefix.
                            var isPrefix = false;
                            foreach (var pair in tokens) {
                                if (pair.Key.StartsWith(buffer.ToString() + ch.ToString())) {
                                    isPrefix = true;
                                }
                            }
                            if (isPrefix) {
                                buffer.Append(ch);
                            }
                            else if (buffer.Length > 0 && tokens.ContainsKey(buffer.ToString())) {
                                last = tokens[buffer.ToString()];
                                yield return last;
                                expectOperand = true;
                                buffer.Clear();
                                again = true;
                            }
                        }
                    }
                }
                // Whatever remains at the end of input is flushed as a number in operand mode, or
                // as a table token if it matches a key exactly.
                if (buffer.Length > 0) {
                    if (expectOperand) {
                        yield return new Token(buffer.ToString(), TokenKind.Number, OperationKind.Value);
                    }
                    else {
                        if (tokens.ContainsKey(buffer.ToString())) {
                            yield return tokens[buffer.ToString()];
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Numbers go straight to output and operators wait on the stack until ShouldPopOperator
        /// releases them. Opening parentheses (Operation None) mark where a closing parenthesis
        /// stops unwinding.
        /// </summary>
        IEnumerable<Token> ToPostfix(IEnumerable<Token> infix)
        {
            var stack = new Stack<Token>();
            foreach (var token in infix) {
                switch (token.Kind) {
                    case TokenKind.Number:
                        yield return token;
                        break;
                    case TokenKind.Function:
                        // Each function sits above its own None marker. The operator loop stops at
                        // a function because it pops only Operator tokens, so the function is
                        // emitted only when a closing parenthesis unwinds down to its marker or
                        // the input ends.
                        stack.Push(new Token(StringTable.GetString0(), TokenKind.Parenthesis, OperationKind.None));
                        stack.Push(token);
                        break;
                    case TokenKind.Operator:
                        while (stack.Any() && stack.Peek().Kind == TokenKind.Operator && ShouldPopOperator(token, stack.Peek())) {
                            yield return stack.Pop();
                        }
                        stack.Push(token);
                        break;
                    case TokenKind.Parenthesis:
                        if (token.Operation == OperationKind.None) {
                            stack.Push(token);
                        }
                        else {
                            while (stack.Peek().Operation != OperationKind.None) {
                                yield return stack.Pop();
                            }
                            // This removes the None marker itself; parentheses never reach the
                            // output from this path.
                            stack.Pop();
                        }
                        break;
                }
            }
            // Leftover operators, functions and markers are emitted in stack order; Evaluate has
            // no case for Parenthesis, so emitted markers are skipped there.
            while (stack.Any()) {
                yield return stack.Pop();
            }
        }
        private enum TokenKind
        {
            Number,
            Parenthesis,
            Operator,
            Function
        }
        /// <summary>
        /// Value tags numbers, None tags an opening parenthesis or a function's marker, CloseParen
        /// tags a closing parenthesis, and the rest select an arithmetic, comparison, logical or
        /// function step.
        /// </summary>
        private enum OperationKind
        {
            Value,
            None,
            CloseParen,
            Add,
            Subtract,
            Multiply,
            Divide,
            Power,
            Abs,
            Floor,
            Ceiling,
            Round,
            Sqrt,
            Square,
            Log10,
            Exp,
            Cos,
            Sin,
            Tan,
            Acos,
            Asin,
            Atan,
            Equal,
            NotEqual,
            GreaterOrEqual,
            LessOrEqual,
            Greater,
            Less,
            And,
            Or
        }
        /// <summary>
        /// Precedence and IsRightAssociative matter only for Operator tokens; Text is parsed only
        /// for Number tokens.
        /// </summary>
        private class Token
        {
            public TokenKind Kind;
            public OperationKind Operation;
            public string Text;
            public int Precedence;
            public bool IsRightAssociative;
            public Token(string text, TokenKind kind, OperationKind operation, int precedence = 0, bool isRightAssociative = false)
            {
                Text = text;
                Kind = kind;
                Operation = operation;
                Precedence = precedence;
                IsRightAssociative = isRightAssociative;
            }
        }
    }
}
