/*
 * Checks fixed known answers for the DraleDex hashing methods and for the ECMAScript conversion
 * rules applied by the Microsoft.JScript operator classes. Each test builds fresh objects, so no
 * state is shared between them.
 */
using Microsoft.JScript;
using Xunit;

namespace Security.Tests
{
    public class DraleDexTests
    {
        [Fact]
        public void PasswordHashMatchesTheKnownAnswers()
        {
            var hash = new DraleDex();
            // Each expected value is a fixed known answer, so any change in the encoding steps
            // shows up here, including for the empty input.
            Assert.Equal("e9f08c64ae7fe0da43d8fcc40df98875", hash.draledex_encode("password"));
            Assert.Equal("3e125448e22d869ffc5f87c6e002d1ca", hash.draledex_encode(""));
            Assert.Equal("X0@MO1?nZ>Yd!y@e/9@P'Q==", hash.encode(hash.md5("password")));
        }

        [Fact]
        public void Md5HexMatchesTheRfcVector()
        {
            // "abc" is the standard MD5 test vector, so md5Hex is checked against plain MD5
            // without the DraleDex encoding.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", new DraleDex().md5Hex("abc"));
        }

        [Fact]
        public void ConversionsFollowEcmaScript()
        {
            // 4294967301 is 2^32 + 5, which ToInt32 wraps modulo 2^32 to 5; NaN and null both
            // convert to 0.
            Assert.Equal(5.0, new BitwiseBinary((int)JSToken.BitwiseOr).EvaluateBitwiseBinary(4294967301L, 0));
            Assert.Equal(0.0, new BitwiseBinary((int)JSToken.BitwiseOr).EvaluateBitwiseBinary(double.NaN, null));
            // -1 >>> 0 reads the bits as unsigned, giving 2^32 - 1; shift counts keep only five
            // bits, so 33 acts as 1 and -1 >> 1 stays -1.
            Assert.Equal(4294967295.0, new BitwiseBinary((int)JSToken.UnsignedRightShift).EvaluateBitwiseBinary(-1, 0));
            Assert.Equal(-1.0, new BitwiseBinary((int)JSToken.RightShift).EvaluateBitwiseBinary(-1, 33));

            // NaN and a null right operand both give a positive result, while two strings compare
            // by characters, so "10" comes before "9" and gives a negative one.
            Assert.True(new Relational((int)JSToken.LessThanEqual).EvaluateRelational(double.NaN, 1) > 0);
            Assert.True(new Relational((int)JSToken.LessThan).EvaluateRelational(1, null) > 0);
            Assert.True(new Relational((int)JSToken.LessThan).EvaluateRelational("10", "9") < 0);

            // A string operand makes + concatenate, otherwise it adds numbers; fromCharCode takes
            // codes modulo 65536, so null gives 0 and 65601 gives 65, 'A'.
            Assert.Equal("12", new Plus().EvaluatePlus("1", 2));
            Assert.Equal(3.0, new Plus().EvaluatePlus(1, 2));
            Assert.Equal("\0A", StringConstructor.fromCharCode(null, 65601));

            // Array(3) sets a length of 3 without elements, so each index reads as null.
            ArrayObject holes = GlobalObject.Array.Invoke(3);
            Assert.Equal(3.0, holes.length);
            Assert.Null(holes[0]);
        }
    }
}
