/*
 * Evaluates short expressions and compares each result to 9 decimal places: precedence, square
 * brackets used for grouping, a unary minus before a number or after an operator, two operators
 * whose text comes from StringTable, and a trailing operator, which yields 0.
 */
using App.Resources;
using Calculator;
using Xunit;

namespace BeldeNia.Tests
{
    public class ExpressionEvaluatorTests
    {
        [Fact]
        public void EvaluatesPrecedenceParenthesesAndFunctions()
        {
            // The argument converts degrees to radians.
            var ev = new ExpressionEvaluator(System.Math.PI / 180.0);
            Assert.Equal(7.0, ev.Evaluate("1+2*3"), 9);
            Assert.Equal(9.0, ev.Evaluate("[1+2]*3"), 9);
            Assert.Equal(-4.0, ev.Evaluate("-4"), 9);
            Assert.Equal(-6.0, ev.Evaluate("2*-[3]"), 9);
            string pow = StringTable.GetString456();
            Assert.Equal(512.0, ev.Evaluate("2" + pow + "3" + pow + "2"), 9);
            Assert.Equal(60.0, ev.Evaluate(StringTable.GetString446() + "[0.5]"), 9);
        }

        [Fact]
        public void MalformedExpressionGivesZero()
        {
            var ev = new ExpressionEvaluator(1.0);
            // An expression that ends in an operator gives 0 instead of throwing.
            Assert.Equal(0.0, ev.Evaluate("3*"), 9);
        }
    }
}
