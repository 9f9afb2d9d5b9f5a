/*
 * Holds a variable that a machine defines before a program runs: its name, its value and
 * whether that value is an expression.
 */
namespace BeldeNia
{
    public class ncVar
    {
        public enum VariableKind { A }

        public string Name;
        public string Value;
        public bool IsExpression;
        public VariableKind Kind;

        public ncVar() { }

        public ncVar(string name, string value, bool isExpression, VariableKind kind)
        {
            Name = name;
            Value = value;
            IsExpression = isExpression;
            Kind = kind;
        }

        public ncVar Clone()
        {
            return (ncVar)MemberwiseClone();
        }
    }
}
