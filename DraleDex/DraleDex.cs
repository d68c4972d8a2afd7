/*
 * Turns a password into a digest string in three stages: MD5 of the password as 16 signed bytes, a
 * base64-style encoding of those bytes, and then MD5 hashing of the resulting text four more times
 * into lowercase hex. Most arithmetic runs through Microsoft.JScript operator helpers, so values
 * are untyped objects with JavaScript semantics. Bitwise results are 32-bit signed integers, and
 * an unset array slot reads as undefined, which bitwise operators treat as 0. md5Core drives the
 * hash: string2Array pads the input into 16-word blocks, and the FF/GG/HH/II steps mix each block
 * using F/G/H/I, rotateLeft and addUnsigned. md5 and md5Hex then turn the four state words into
 * bytes or hex, and helpers that convert values or call late-bound members obtain the engine
 * through GetEngine.
 */
using System;

[Serializable()]
public class DraleDex : Microsoft.JScript.INeedEngine {
    [NonSerialized()]
    private Microsoft.JScript.Vsa.VsaEngine engine;
    static DraleDex()
    {
    }
    private void Initialize()
    {
    }
    /// <summary>
    /// Reinterprets the low eight bits of i as a signed byte in -128..127, with bit 7 acting as the
    /// sign and bits 0..6 as the offset. For 200, low is 200 &amp; 127 = 72 and high is 128, so the
    /// result is 72 - 128 = -56. For 100, high is 0 and 100 is returned unchanged. Bits above bit 7
    /// are masked away, so 456 gives the same -56 as 200.
    /// </summary>
    public virtual object int2byte(object i)
    {
        object low;
        object high;
        object result;
        Microsoft.JScript.BitwiseBinary lowMask = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseAnd);
        Microsoft.JScript.BitwiseBinary highMask = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseAnd);
        Microsoft.JScript.Equality isZero = new Microsoft.JScript.Equality((int)Microsoft.JScript.JSToken.Equal);
        Microsoft.JScript.NumericBinary subtract = new Microsoft.JScript.NumericBinary((int)Microsoft.JScript.JSToken.Minus);
        low = lowMask.EvaluateBitwiseBinary(i, 127);
        high = highMask.EvaluateBitwiseBinary(i, 128);
        // JavaScript equality against 0: any set bit 7 takes the negative branch.
        if (!isZero.EvaluateEquality(high, 0))
        {
            result = subtract.EvaluateNumericBinary(low, 128);
        }
        else
        {
            result = low;
        }
        return result;
    }
    /// <summary>
    /// Turns an indexable sequence into a base64-style string, here the signed byte array from md5.
    /// Every group of three elements becomes four characters picked by base64. A short final group
    /// is padded with '==' when one element is left and with '=' when two are left. An input whose
    /// length is a multiple of three gets no padding, and an empty input yields the empty string.
    /// For example, 16 elements give five full groups (20 characters) plus one leftover, which adds
    /// 2 characters and '==', 24 characters in all.
    /// </summary>
    public virtual object encode(object plain)
    {
        Microsoft.JScript.ArrayObject output;
        object current;
        object sixBits;
        double position;
        bool finished;
        object length;
        Microsoft.JScript.LateBinding lengthGetter = new Microsoft.JScript.LateBinding("length");
        Microsoft.JScript.Relational moreInput = new Microsoft.JScript.Relational((int)Microsoft.JScript.JSToken.LessThan);
        Microsoft.JScript.BitwiseBinary firstMask = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseAnd);
        Microsoft.JScript.BitwiseBinary firstShift = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.RightShift);
        Microsoft.JScript.LateBinding pushFirst = new Microsoft.JScript.LateBinding("push");
        Microsoft.JScript.BitwiseBinary secondMask = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseAnd);
        Microsoft.JScript.BitwiseBinary secondShift = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.LeftShift);
        Microsoft.JScript.Relational hasSecond = new Microsoft.JScript.Relational((int)Microsoft.JScript.JSToken.LessThan);
        Microsoft.JScript.BitwiseBinary secondHighMask = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseAnd);
        Microsoft.JScript.BitwiseBinary secondHighShift = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.RightShift);
        Microsoft.JScript.BitwiseBinary secondCombine = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseOr);
        Microsoft.JScript.LateBinding pushSecond = new Microsoft.JScript.LateBinding("push");
        Microsoft.JScript.LateBinding pushDoublePad = new Microsoft.JScript.LateBinding("push");
        Microsoft.JScript.LateBinding joinDoublePad = new Microsoft.JScript.LateBinding("join");
        Microsoft.JScript.BitwiseBinary thirdMask = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseAnd);
        Microsoft.JScript.BitwiseBinary thirdShift = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.LeftShift);
        Microsoft.JScript.Relational hasThird = new Microsoft.JScript.Relational((int)Microsoft.JScript.JSToken.LessThan);
        Microsoft.JScript.BitwiseBinary thirdHighMask = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseAnd);
        Microsoft.JScript.BitwiseBinary thirdHighShift = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.UnsignedRightShift);
        Microsoft.JScript.BitwiseBinary thirdCombine = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseOr);
        Microsoft.JScript.LateBinding pushThird = new Microsoft.JScript.LateBinding("push");
        Microsoft.JScript.LateBinding pushSinglePad = new Microsoft.JScript.LateBinding("push");
        Microsoft.JScript.LateBinding joinSinglePad = new Microsoft.JScript.LateBinding("join");
        Microsoft.JScript.BitwiseBinary fourthMask = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseAnd);
        Microsoft.JScript.LateBinding pushFourth = new Microsoft.JScript.LateBinding("push");
        Microsoft.JScript.LateBinding joinAll = new Microsoft.JScript.LateBinding("join");
        // Collects one-character strings; the result is always produced by joining them with an
        // empty separator.
        output = Microsoft.JScript.GlobalObject.Array.CreateInstance(new object[0]);
        position = 0;
        finished = false;
        // The length is read once, before the loop, and position is compared with it to decide how
        // many elements of the current group exist.
        lengthGetter.obj = Microsoft.JScript.Convert.ToObject(plain, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        length = lengthGetter.GetNonMissingValue();
        // Each pass consumes up to three elements. Position is post-incremented on every read, so
        // a full pass advances it by three.
        while (moreInput.EvaluateRelational(position, length) < 0)
        {
            // Reads plain[position] through a late-bound lookup; the trailing true selects bracket
            // (index) access rather than a function call, and position is advanced right after the
            // read.
            object firstOwner = ((Microsoft.JScript.IActivationObject)((Microsoft.JScript.INeedEngine)(this)).GetEngine().ScriptObjectStackTop()).GetDefaultThisObject();
            current = Microsoft.JScript.LateBinding.CallValue(firstOwner, plain, new object[] {position++}, false, true, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            // First character: (current & -4) >> 2 keeps the element's upper six bits. For an
            // element in 0..255 this lies in 0..63; for example, 77 (binary 01001101) gives 19.
            sixBits = this.int2byte(firstShift.EvaluateBitwiseBinary(firstMask.EvaluateBitwiseBinary(current, -4), 2));
            pushFirst.obj = output;
            Microsoft.JScript.LateBinding.CallValue(output, pushFirst.GetNonMissingValue(), new object[] {Microsoft.JScript.StringConstructor.fromCharCode(new object[] {this.base64(sixBits)})}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            // Second character starts from the element's low two bits moved up to bits 4-5. The
            // next element's upper four bits are ORed in below once it has been read.
            sixBits = this.int2byte(secondShift.EvaluateBitwiseBinary(secondMask.EvaluateBitwiseBinary(current, 3), 4));
            // When no second element exists, 0 stands in for it so the OR adds nothing, and
            // finished records that output must end after this character.
            if (hasSecond.EvaluateRelational(position, length) < 0)
            {
                object secondOwner = ((Microsoft.JScript.IActivationObject)((Microsoft.JScript.INeedEngine)(this)).GetEngine().ScriptObjectStackTop()).GetDefaultThisObject();
                current = Microsoft.JScript.LateBinding.CallValue(secondOwner, plain, new object[] {position++}, false, true, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            }
            else
            {
                current = 0;
                finished = true;
            }
            // (next & -16) >> 4 supplies the next element's upper four bits. With current 77 and
            // next 97, this gives (1 << 4) | 6 = 22.
            sixBits = secondCombine.EvaluateBitwiseBinary(sixBits, this.int2byte(secondHighShift.EvaluateBitwiseBinary(secondHighMask.EvaluateBitwiseBinary(current, -16), 4)));
            pushSecond.obj = output;
            Microsoft.JScript.LateBinding.CallValue(output, pushSecond.GetNonMissingValue(), new object[] {Microsoft.JScript.StringConstructor.fromCharCode(new object[] {this.base64(sixBits)})}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            // Only one element was in this group: two characters plus '==' are returned at once,
            // bypassing the join after the loop.
            if (finished)
            {
                pushDoublePad.obj = output;
                Microsoft.JScript.LateBinding.CallValue(output, pushDoublePad.GetNonMissingValue(), new object[] {"=="}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                joinDoublePad.obj = output;
                return Microsoft.JScript.LateBinding.CallValue(output, joinDoublePad.GetNonMissingValue(), new object[] {""}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            }
            // Third character begins with the second element's low four bits shifted up by two.
            sixBits = this.int2byte(thirdShift.EvaluateBitwiseBinary(thirdMask.EvaluateBitwiseBinary(current, 15), 2));
            if (hasThird.EvaluateRelational(position, length) < 0)
            {
                object thirdOwner = ((Microsoft.JScript.IActivationObject)((Microsoft.JScript.INeedEngine)(this)).GetEngine().ScriptObjectStackTop()).GetDefaultThisObject();
                current = Microsoft.JScript.LateBinding.CallValue(thirdOwner, plain, new object[] {position++}, false, true, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            }
            else
            {
                current = 0;
                finished = true;
            }
            // The unsigned shift by six brings the third element's top two bits into place. With
            // elements 77, 97 and 110, the third value is (1 << 2) | 1 = 5 and the fourth is 110 &
            // 63 = 46, so the group encodes to TWFu.
            sixBits = thirdCombine.EvaluateBitwiseBinary(sixBits, this.int2byte(thirdHighShift.EvaluateBitwiseBinary(thirdHighMask.EvaluateBitwiseBinary(current, -64), 6)));
            pushThird.obj = output;
            Microsoft.JScript.LateBinding.CallValue(output, pushThird.GetNonMissingValue(), new object[] {Microsoft.JScript.StringConstructor.fromCharCode(new object[] {this.base64(sixBits)})}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            // Two elements were in this group: three characters plus '=' are returned.
            if (finished)
            {
                pushSinglePad.obj = output;
                Microsoft.JScript.LateBinding.CallValue(output, pushSinglePad.GetNonMissingValue(), new object[] {"="}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                joinSinglePad.obj = output;
                return Microsoft.JScript.LateBinding.CallValue(output, joinSinglePad.GetNonMissingValue(), new object[] {""}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            }
            // Fourth character: the third element's low six bits. It is reached only when all
            // three elements of the group existed.
            sixBits = this.int2byte(fourthMask.EvaluateBitwiseBinary(current, 63));
            pushFourth.obj = output;
            Microsoft.JScript.LateBinding.CallValue(output, pushFourth.GetNonMissingValue(), new object[] {Microsoft.JScript.StringConstructor.fromCharCode(new object[] {this.base64(sixBits)})}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        }
        // Reached only when the input length is a multiple of three, including zero, so no padding
        // is added.
        joinAll.obj = output;
        return Microsoft.JScript.LateBinding.CallValue(output, joinAll.GetNonMissingValue(), new object[] {""}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
    }
    /// <summary>
    /// Maps a six-bit value to a character code by range. 0..25 add 65 ('A'..'Z'), 26..51 add 71
    /// (26 becomes 97, 'a'), 52..61 subtract 4 (52 becomes 48, '0'), 62 gives 43 ('+') and 63 gives
    /// 47 ('/'). A value above 63 matches no branch and returns the unassigned null.
    /// </summary>
    public virtual object base64(object sixBits)
    {
        object charCode = default(object);
        Microsoft.JScript.Relational upperLimit = new Microsoft.JScript.Relational((int)Microsoft.JScript.JSToken.LessThanEqual);
        Microsoft.JScript.Plus upperOffset = new Microsoft.JScript.Plus();
        Microsoft.JScript.Relational lowerLimit = new Microsoft.JScript.Relational((int)Microsoft.JScript.JSToken.LessThanEqual);
        Microsoft.JScript.Plus lowerOffset = new Microsoft.JScript.Plus();
        Microsoft.JScript.Relational digitLimit = new Microsoft.JScript.Relational((int)Microsoft.JScript.JSToken.LessThanEqual);
        Microsoft.JScript.NumericBinary digitOffset = new Microsoft.JScript.NumericBinary((int)Microsoft.JScript.JSToken.Minus);
        Microsoft.JScript.Equality isPlus = new Microsoft.JScript.Equality((int)Microsoft.JScript.JSToken.Equal);
        Microsoft.JScript.Equality isSlash = new Microsoft.JScript.Equality((int)Microsoft.JScript.JSToken.Equal);
        if (upperLimit.EvaluateRelational(sixBits, 25) <= 0)
        {
            charCode = upperOffset.EvaluatePlus(65, sixBits);
        }
        else
        {
            if (lowerLimit.EvaluateRelational(sixBits, 51) <= 0)
            {
                charCode = lowerOffset.EvaluatePlus(71, sixBits);
            }
            else
            {
                if (digitLimit.EvaluateRelational(sixBits, 61) <= 0)
                {
                    charCode = digitOffset.EvaluateNumericBinary(sixBits, 4);
                }
                else
                {
                    if (isPlus.EvaluateEquality(sixBits, 62))
                    {
                        charCode = 43;
                    }
                    else
                    {
                        if (isSlash.EvaluateEquality(sixBits, 63))
                        {
                            charCode = 47;
                        }
                    }
                }
            }
        }
        return charCode;
    }
    /// <summary>
    /// Returns the 16-byte digest as signed bytes. Each state word from md5Core is split by
    /// int2ByteArray into four bytes, least significant first, in the order A, B, C, D. This is the
    /// same byte order md5Hex prints.
    /// </summary>
    public virtual Microsoft.JScript.ArrayObject md5(object @string)
    {
        Microsoft.JScript.ArrayObject words = this.md5Core(@string);
        Microsoft.JScript.ArrayObject bytes = Microsoft.JScript.GlobalObject.Array.CreateInstance(new object[0]);
        this.int2ByteArray(words[0], bytes);
        this.int2ByteArray(words[1], bytes);
        this.int2ByteArray(words[2], bytes);
        this.int2ByteArray(words[3], bytes);
        return bytes;
    }
    /// <summary>
    /// Runs the MD5 compression over every 16-word block produced by string2Array and returns the
    /// final state words [A, B, C, D]. Each block gets 64 steps in four rounds of 16 (FF, GG, HH,
    /// II); each round reads the block's words in its own order and uses its own four rotation
    /// amounts. The state from before the block is then added back with addUnsigned. The state
    /// carries from one block to the next, so the blocks must be processed in array order.
    /// </summary>
    public virtual Microsoft.JScript.ArrayObject md5Core(object @string)
    {
        Microsoft.JScript.ArrayObject words;
        double offset;
        object oldA;
        object oldB;
        object oldC;
        object oldD;
        object hashA;
        object hashB;
        object hashC;
        object hashD;
        double s11;
        double s12;
        double s13;
        double s14;
        double s21;
        double s22;
        double s23;
        double s24;
        double s31;
        double s32;
        double s33;
        double s34;
        double s41;
        double s42;
        double s43;
        double s44;
        Microsoft.JScript.Relational inRange = new Microsoft.JScript.Relational((int)Microsoft.JScript.JSToken.LessThan);
        // This empty array is replaced by string2Array's result before any use.
        words = Microsoft.JScript.GlobalObject.Array.Invoke(new object[0]);
        // Rotation amounts per round, cycling every four steps: round one uses 7, 12, 17, 22,
        // round two 5, 9, 14, 20, round three 4, 11, 16, 23, and round four 6, 10, 15, 21.
        s11 = 7;
        s12 = 12;
        s13 = 17;
        s14 = 22;
        s21 = 5;
        s22 = 9;
        s23 = 14;
        s24 = 20;
        s31 = 4;
        s32 = 11;
        s33 = 16;
        s34 = 23;
        s41 = 6;
        s42 = 10;
        s43 = 15;
        s44 = 21;
        words = this.string2Array(@string);
        // Starting state words. Values above 2147483647 are held as long and become negative
        // 32-bit patterns when the bitwise helpers convert them.
        hashA = 1732584193;
        hashB = 4023233417L;
        hashC = 2562383102L;
        hashD = 271733878;
        offset = 0;
        // string2Array's result always has a multiple of 16 words, so offset + 15 stays within the
        // array for every block.
        while (true)
        {
            if (!(inRange.EvaluateRelational(offset, words.length) < 0))
            {
                break;
            }
            // The incoming state is saved so the block's output can be added to it at the end.
            oldA = hashA;
            oldB = hashB;
            oldC = hashC;
            oldD = hashD;
            // Each step overwrites one state word, cycling A, D, C, B, and passes the other three
            // in rotated order. x is the block word for this step, and the last argument is the
            // step's additive constant. Round one reads words 0..15 in order.
            hashA = this.FF(hashA, hashB, hashC, hashD, words[offset + 0], s11, 3614090360L);
            hashD = this.FF(hashD, hashA, hashB, hashC, words[offset + 1], s12, 3905402710L);
            hashC = this.FF(hashC, hashD, hashA, hashB, words[offset + 2], s13, 606105819);
            hashB = this.FF(hashB, hashC, hashD, hashA, words[offset + 3], s14, 3250441966L);
            hashA = this.FF(hashA, hashB, hashC, hashD, words[offset + 4], s11, 4118548399L);
            hashD = this.FF(hashD, hashA, hashB, hashC, words[offset + 5], s12, 1200080426);
            hashC = this.FF(hashC, hashD, hashA, hashB, words[offset + 6], s13, 2821735955L);
            hashB = this.FF(hashB, hashC, hashD, hashA, words[offset + 7], s14, 4249261313L);
            hashA = this.FF(hashA, hashB, hashC, hashD, words[offset + 8], s11, 1770035416);
            hashD = this.FF(hashD, hashA, hashB, hashC, words[offset + 9], s12, 2336552879L);
            hashC = this.FF(hashC, hashD, hashA, hashB, words[offset + 10], s13, 4294925233L);
            hashB = this.FF(hashB, hashC, hashD, hashA, words[offset + 11], s14, 2304563134L);
            hashA = this.FF(hashA, hashB, hashC, hashD, words[offset + 12], s11, 1804603682);
            hashD = this.FF(hashD, hashA, hashB, hashC, words[offset + 13], s12, 4254626195L);
            hashC = this.FF(hashC, hashD, hashA, hashB, words[offset + 14], s13, 2792965006L);
            hashB = this.FF(hashB, hashC, hashD, hashA, words[offset + 15], s14, 1236535329);
            // Round two switches to GG and reads word (1 + 5 * i) mod 16 at step i: 1, 6, 11, 0
            // and so on.
            hashA = this.GG(hashA, hashB, hashC, hashD, words[offset + 1], s21, 4129170786L);
            hashD = this.GG(hashD, hashA, hashB, hashC, words[offset + 6], s22, 3225465664L);
            hashC = this.GG(hashC, hashD, hashA, hashB, words[offset + 11], s23, 643717713);
            hashB = this.GG(hashB, hashC, hashD, hashA, words[offset + 0], s24, 3921069994L);
            hashA = this.GG(hashA, hashB, hashC, hashD, words[offset + 5], s21, 3593408605L);
            hashD = this.GG(hashD, hashA, hashB, hashC, words[offset + 10], s22, 38016083);
            hashC = this.GG(hashC, hashD, hashA, hashB, words[offset + 15], s23, 3634488961L);
            hashB = this.GG(hashB, hashC, hashD, hashA, words[offset + 4], s24, 3889429448L);
            hashA = this.GG(hashA, hashB, hashC, hashD, words[offset + 9], s21, 568446438);
            hashD = this.GG(hashD, hashA, hashB, hashC, words[offset + 14], s22, 3275163606L);
            hashC = this.GG(hashC, hashD, hashA, hashB, words[offset + 3], s23, 4107603335L);
            hashB = this.GG(hashB, hashC, hashD, hashA, words[offset + 8], s24, 1163531501);
            hashA = this.GG(hashA, hashB, hashC, hashD, words[offset + 13], s21, 2850285829L);
            hashD = this.GG(hashD, hashA, hashB, hashC, words[offset + 2], s22, 4243563512L);
            hashC = this.GG(hashC, hashD, hashA, hashB, words[offset + 7], s23, 1735328473);
            hashB = this.GG(hashB, hashC, hashD, hashA, words[offset + 12], s24, 2368359562L);
            // Round three uses HH and reads word (5 + 3 * i) mod 16: 5, 8, 11, 14 and so on.
            hashA = this.HH(hashA, hashB, hashC, hashD, words[offset + 5], s31, 4294588738L);
            hashD = this.HH(hashD, hashA, hashB, hashC, words[offset + 8], s32, 2272392833L);
            hashC = this.HH(hashC, hashD, hashA, hashB, words[offset + 11], s33, 1839030562);
            hashB = this.HH(hashB, hashC, hashD, hashA, words[offset + 14], s34, 4259657740L);
            hashA = this.HH(hashA, hashB, hashC, hashD, words[offset + 1], s31, 2763975236L);
            hashD = this.HH(hashD, hashA, hashB, hashC, words[offset + 4], s32, 1272893353);
            hashC = this.HH(hashC, hashD, hashA, hashB, words[offset + 7], s33, 4139469664L);
            hashB = this.HH(hashB, hashC, hashD, hashA, words[offset + 10], s34, 3200236656L);
            hashA = this.HH(hashA, hashB, hashC, hashD, words[offset + 13], s31, 681279174);
            hashD = this.HH(hashD, hashA, hashB, hashC, words[offset + 0], s32, 3936430074L);
            hashC = this.HH(hashC, hashD, hashA, hashB, words[offset + 3], s33, 3572445317L);
            hashB = this.HH(hashB, hashC, hashD, hashA, words[offset + 6], s34, 76029189);
            hashA = this.HH(hashA, hashB, hashC, hashD, words[offset + 9], s31, 3654602809L);
            hashD = this.HH(hashD, hashA, hashB, hashC, words[offset + 12], s32, 3873151461L);
            hashC = this.HH(hashC, hashD, hashA, hashB, words[offset + 15], s33, 530742520);
            hashB = this.HH(hashB, hashC, hashD, hashA, words[offset + 2], s34, 3299628645L);
            // Round four uses II and reads word (7 * i) mod 16: 0, 7, 14, 5 and so on.
            hashA = this.II(hashA, hashB, hashC, hashD, words[offset + 0], s41, 4096336452L);
            hashD = this.II(hashD, hashA, hashB, hashC, words[offset + 7], s42, 1126891415);
            hashC = this.II(hashC, hashD, hashA, hashB, words[offset + 14], s43, 2878612391L);
            hashB = this.II(hashB, hashC, hashD, hashA, words[offset + 5], s44, 4237533241L);
            hashA = this.II(hashA, hashB, hashC, hashD, words[offset + 12], s41, 1700485571);
            hashD = this.II(hashD, hashA, hashB, hashC, words[offset + 3], s42, 2399980690L);
            hashC = this.II(hashC, hashD, hashA, hashB, words[offset + 10], s43, 4293915773L);
            hashB = this.II(hashB, hashC, hashD, hashA, words[offset + 1], s44, 2240044497L);
            hashA = this.II(hashA, hashB, hashC, hashD, words[offset + 8], s41, 1873313359);
            hashD = this.II(hashD, hashA, hashB, hashC, words[offset + 15], s42, 4264355552L);
            hashC = this.II(hashC, hashD, hashA, hashB, words[offset + 6], s43, 2734768916L);
            hashB = this.II(hashB, hashC, hashD, hashA, words[offset + 13], s44, 1309151649);
            hashA = this.II(hashA, hashB, hashC, hashD, words[offset + 4], s41, 4149444226L);
            hashD = this.II(hashD, hashA, hashB, hashC, words[offset + 11], s42, 3174756917L);
            hashC = this.II(hashC, hashD, hashA, hashB, words[offset + 2], s43, 718787259);
            hashB = this.II(hashB, hashC, hashD, hashA, words[offset + 9], s44, 3951481745L);
            // Adds the saved state word by word, modulo 2^32, so each block's result builds on the
            // one before.
            hashA = this.addUnsigned(hashA, oldA);
            hashB = this.addUnsigned(hashB, oldB);
            hashC = this.addUnsigned(hashC, oldC);
            hashD = this.addUnsigned(hashD, oldD);
            // Moves to the next 16-word block; the loop stops once offset reaches the array
            // length.
            offset = offset + 16;
        }
        return Microsoft.JScript.GlobalObject.Array.CreateInstance(new object[] {hashA, hashB, hashC, hashD});
    }
    /// <summary>
    /// Appends the four bytes of num to array, least significant first, each as a signed value
    /// through int2byte. For example, 51201 (hex C801) appends 1, -56, 0, 0. push is looked up
    /// late-bound, so array must expose a push member.
    /// </summary>
    public virtual void int2ByteArray(object num, object array)
    {
        double byteIndex;
        Microsoft.JScript.LateBinding push = new Microsoft.JScript.LateBinding("push");
        Microsoft.JScript.BitwiseBinary shift = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.UnsignedRightShift);
        Microsoft.JScript.BitwiseBinary mask = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseAnd);
        byteIndex = 0;
        while (byteIndex < 4)
        {
            push.obj = Microsoft.JScript.Convert.ToObject(array, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            // The unsigned shift by 0, 8, 16 or 24, followed by & 255, isolates one byte in 0..255
            // before int2byte makes it signed.
            push.Call(new object[] {this.int2byte(mask.EvaluateBitwiseBinary(shift.EvaluateBitwiseBinary(num, byteIndex * 8), 255))}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            byteIndex = byteIndex + 1;
        }
    }
    /// <summary>
    /// Returns the digest as 32 lowercase hexadecimal characters. word2Hex renders each state word
    /// as 8 characters in little-endian byte order, the four strings are concatenated from A to D,
    /// and toLowerCase is applied to the whole.
    /// </summary>
    public virtual object md5Hex(object @string)
    {
        Microsoft.JScript.ArrayObject words;
        object hex;
        Microsoft.JScript.Plus concatFirst = new Microsoft.JScript.Plus();
        Microsoft.JScript.Plus concatSecond = new Microsoft.JScript.Plus();
        Microsoft.JScript.Plus concatThird = new Microsoft.JScript.Plus();
        Microsoft.JScript.LateBinding toLowerCase = new Microsoft.JScript.LateBinding("toLowerCase");
        words = this.md5Core(@string);
        hex = concatThird.EvaluatePlus(concatSecond.EvaluatePlus(concatFirst.EvaluatePlus(this.word2Hex(words[0]), this.word2Hex(words[1])), this.word2Hex(words[2])), this.word2Hex(words[3]));
        toLowerCase.obj = Microsoft.JScript.Convert.ToObject(hex, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        return toLowerCase.Call(new object[0], false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
    }
    /// <summary>
    /// Renders a 32-bit value as eight hex digits, least significant byte first. Each byte is
    /// printed with toString(16), prefixed with '0' and cut to its last two characters. So 10 goes
    /// "a", "0a", "0a" and 171 goes "ab", "0ab", "ab". For the value 0x01020304 the result is
    /// "04030201".
    /// </summary>
    public virtual object word2Hex(object lValue)
    {
        object hex;
        object byteHex;
        object byteValue;
        double byteIndex;
        Microsoft.JScript.BitwiseBinary shift = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.UnsignedRightShift);
        Microsoft.JScript.BitwiseBinary mask = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseAnd);
        Microsoft.JScript.LateBinding toHex = new Microsoft.JScript.LateBinding("toString");
        Microsoft.JScript.LateBinding substr = new Microsoft.JScript.LateBinding("substr");
        Microsoft.JScript.LateBinding lengthGetter = new Microsoft.JScript.LateBinding("length");
        Microsoft.JScript.NumericBinary subtract = new Microsoft.JScript.NumericBinary((int)Microsoft.JScript.JSToken.Minus);
        hex = "";
        byteHex = "";
        byteIndex = 0;
        while (byteIndex <= 3)
        {
            // The unsigned shift and & 255 keep each byte in 0..255, so toString(16) yields one or
            // two digits with no minus sign.
            byteValue = mask.EvaluateBitwiseBinary(shift.EvaluateBitwiseBinary(lValue, byteIndex * 8), 255);
            toHex.obj = Microsoft.JScript.Convert.ToObject(byteValue, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            byteHex = "0" + Microsoft.JScript.Convert.ToString(toHex.Call(new object[] {16}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), true);
            string soFar = Microsoft.JScript.Convert.ToString(hex, true);
            substr.obj = Microsoft.JScript.Convert.ToObject(byteHex, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            object[] substrArgs = new object[2];
            lengthGetter.obj = Microsoft.JScript.Convert.ToObject(byteHex, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            // The substr start is length - 2: 0 for a padded single digit and 1 for two digits, so
            // exactly two characters are kept.
            substrArgs[0] = subtract.EvaluateNumericBinary(lengthGetter.GetNonMissingValue(), 2);
            substrArgs[1] = 2;
            hex = soFar + Microsoft.JScript.Convert.ToString(substr.Call(substrArgs, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), true);
            byteIndex = byteIndex + 1;
        }
        return hex;
    }
    /// <summary>
    /// Packs the string's character codes into 32-bit words, four per word with the earliest
    /// character in the lowest byte. It then adds a 128 marker byte and the length in bits, so the
    /// array length is a multiple of 16. For a length of 3: paddedLength is 11, blockCount is 0 and
    /// wordCount is 16. The characters fill bytes 0-2 of word 0, the marker fills byte 3, word 14
    /// gets 24 and word 15 gets 0.
    /// </summary>
    public virtual Microsoft.JScript.ArrayObject string2Array(object @string)
    {
        double wordIndex;
        object messageLength;
        object paddedLength;
        object blockCount;
        object wordCount;
        Microsoft.JScript.ArrayObject words;
        double bytePosition;
        double byteIndex;
        Microsoft.JScript.LateBinding lengthGetter = new Microsoft.JScript.LateBinding("length");
        Microsoft.JScript.Plus addPadding = new Microsoft.JScript.Plus();
        Microsoft.JScript.NumericBinary remainder = new Microsoft.JScript.NumericBinary((int)Microsoft.JScript.JSToken.Modulo);
        Microsoft.JScript.NumericBinary subtractRemainder = new Microsoft.JScript.NumericBinary((int)Microsoft.JScript.JSToken.Minus);
        Microsoft.JScript.NumericBinary divide = new Microsoft.JScript.NumericBinary((int)Microsoft.JScript.JSToken.Divide);
        Microsoft.JScript.Plus addBlock = new Microsoft.JScript.Plus();
        Microsoft.JScript.NumericBinary multiply = new Microsoft.JScript.NumericBinary((int)Microsoft.JScript.JSToken.Multiply);
        Microsoft.JScript.NumericBinary lastIndex = new Microsoft.JScript.NumericBinary((int)Microsoft.JScript.JSToken.Minus);
        Microsoft.JScript.Relational moreBytes = new Microsoft.JScript.Relational((int)Microsoft.JScript.JSToken.LessThan);
        Microsoft.JScript.LateBinding charCodeAt = new Microsoft.JScript.LateBinding("charCodeAt");
        Microsoft.JScript.BitwiseBinary shiftByte = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.LeftShift);
        Microsoft.JScript.BitwiseBinary combineByte = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseOr);
        Microsoft.JScript.BitwiseBinary combineMarker = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseOr);
        Microsoft.JScript.NumericBinary lowLengthIndex = new Microsoft.JScript.NumericBinary((int)Microsoft.JScript.JSToken.Minus);
        Microsoft.JScript.BitwiseBinary lowLengthShift = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.LeftShift);
        Microsoft.JScript.NumericBinary highLengthIndex = new Microsoft.JScript.NumericBinary((int)Microsoft.JScript.JSToken.Minus);
        Microsoft.JScript.BitwiseBinary highLengthShift = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.UnsignedRightShift);
        lengthGetter.obj = Microsoft.JScript.Convert.ToObject(@string, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
        messageLength = lengthGetter.GetNonMissingValue();
        // blockCount is floor((length + 8) / 64), and one more block is then allotted, leaving
        // room for the marker byte and the two length words. 55 characters fit in one block
        // (wordCount 16); 56 need two (wordCount 32), because the marker plus eight length bytes
        // no longer fit after them.
        paddedLength = addPadding.EvaluatePlus(messageLength, 8);
        blockCount = divide.EvaluateNumericBinary(subtractRemainder.EvaluateNumericBinary(paddedLength, remainder.EvaluateNumericBinary(paddedLength, 64)), 64);
        wordCount = multiply.EvaluateNumericBinary(addBlock.EvaluatePlus(blockCount, 1), 16);
        // A single numeric argument to Array creates an array of that length, wordCount - 1. The
        // write to index wordCount - 1 below extends it to exactly wordCount. Unwritten slots stay
        // undefined and count as 0 in the bitwise ORs.
        words = Microsoft.JScript.GlobalObject.Array.Invoke(new object[] {lastIndex.EvaluateNumericBinary(wordCount, 1)});
        bytePosition = 0;
        byteIndex = 0;
        while (moreBytes.EvaluateRelational(byteIndex, messageLength) < 0)
        {
            // wordIndex is floor(byteIndex / 4), and bytePosition is the bit offset 0, 8, 16 or 24
            // inside that word.
            wordIndex = (byteIndex - byteIndex % 4) / 4;
            bytePosition = byteIndex % 4 * 8;
            object existing = words[wordIndex];
            charCodeAt.obj = Microsoft.JScript.Convert.ToObject(@string, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            // ORs the character code, shifted into its byte slot, into the word. The code is not
            // masked first, so only codes up to 255 stay within their own byte.
            words[wordIndex] = combineByte.EvaluateBitwiseBinary(existing, shiftByte.EvaluateBitwiseBinary(charCodeAt.Call(new object[] {byteIndex}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), bytePosition));
            byteIndex = byteIndex + 1;
        }
        // After the loop byteIndex equals the length, so the 128 marker lands in the byte just
        // after the last character.
        wordIndex = (byteIndex - byteIndex % 4) / 4;
        bytePosition = byteIndex % 4 * 8;
        words[wordIndex] = combineMarker.EvaluateBitwiseBinary(words[wordIndex], 128 << System.Convert.ToInt32(bytePosition));
        // Second-to-last word: the length in bits (length << 3), truncated to 32 bits.
        words[new object[] {lowLengthIndex.EvaluateNumericBinary(wordCount, 2)}] = lowLengthShift.EvaluateBitwiseBinary(messageLength, 3);
        // Last word: the bit length's bits above 32, as length >>> 29. This is 0 for any string
        // shorter than 2^29 characters.
        words[new object[] {highLengthIndex.EvaluateNumericBinary(wordCount, 1)}] = highLengthShift.EvaluateBitwiseBinary(messageLength, 29);
        return words;
    }
    public virtual object FF(object a, object b, object c, object d, object x, object s, object ac)
    {
        a = this.addUnsigned(a, this.addUnsigned(this.addUnsigned(this.F(b, c, d), x), ac));
        return this.addUnsigned(this.rotateLeft(a, s), b);
    }
    public virtual object GG(object a, object b, object c, object d, object x, object s, object ac)
    {
        a = this.addUnsigned(a, this.addUnsigned(this.addUnsigned(this.G(b, c, d), x), ac));
        return this.addUnsigned(this.rotateLeft(a, s), b);
    }
    public virtual object HH(object a, object b, object c, object d, object x, object s, object ac)
    {
        a = this.addUnsigned(a, this.addUnsigned(this.addUnsigned(this.H(b, c, d), x), ac));
        return this.addUnsigned(this.rotateLeft(a, s), b);
    }
    public virtual object II(object a, object b, object c, object d, object x, object s, object ac)
    {
        a = this.addUnsigned(a, this.addUnsigned(this.addUnsigned(this.I(b, c, d), x), ac));
        return this.addUnsigned(this.rotateLeft(a, s), b);
    }
    /// <summary>
    /// Adds two 32-bit values modulo 2^32 while keeping each partial sum within the range of the
    /// bitwise helpers. Bits 31 and 30 of each operand are split off into lX8, lY8, lX4 and lY4.
    /// Only the low 30 bits are summed into lResult, which is at most 2^31 - 2 and may carry into
    /// bit 30. The top two bits are then rebuilt with XOR according to which carries occur.
    /// </summary>
    public virtual object addUnsigned(object lX, object lY)
    {
        object lX4;
        object lY4;
        object lX8;
        object lY8;
        object lResult;
        object result;
        Microsoft.JScript.BitwiseBinary highBitX = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseAnd);
        Microsoft.JScript.BitwiseBinary highBitY = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseAnd);
        Microsoft.JScript.BitwiseBinary secondBitX = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseAnd);
        Microsoft.JScript.BitwiseBinary secondBitY = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseAnd);
        Microsoft.JScript.BitwiseBinary lowBitsX = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseAnd);
        Microsoft.JScript.BitwiseBinary lowBitsY = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseAnd);
        Microsoft.JScript.Plus addLow = new Microsoft.JScript.Plus();
        Microsoft.JScript.BitwiseBinary bothSecond = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseAnd);
        Microsoft.JScript.BitwiseBinary carryFlip = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseXor);
        Microsoft.JScript.BitwiseBinary carryFlipX = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseXor);
        Microsoft.JScript.BitwiseBinary carryFlipY = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseXor);
        Microsoft.JScript.BitwiseBinary eitherSecond = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseOr);
        Microsoft.JScript.BitwiseBinary resultSecond = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseAnd);
        Microsoft.JScript.BitwiseBinary overflowFlip = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseXor);
        Microsoft.JScript.BitwiseBinary overflowFlipX = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseXor);
        Microsoft.JScript.BitwiseBinary overflowFlipY = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseXor);
        Microsoft.JScript.BitwiseBinary secondFlip = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseXor);
        Microsoft.JScript.BitwiseBinary secondFlipX = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseXor);
        Microsoft.JScript.BitwiseBinary secondFlipY = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseXor);
        Microsoft.JScript.BitwiseBinary plainFlipX = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseXor);
        Microsoft.JScript.BitwiseBinary plainFlipY = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseXor);
        // Top-bit masks. The long 2147483648 is converted to the 32-bit sign-bit pattern by the
        // helper.
        lX8 = highBitX.EvaluateBitwiseBinary(lX, 2147483648L);
        lY8 = highBitY.EvaluateBitwiseBinary(lY, 2147483648L);
        lX4 = secondBitX.EvaluateBitwiseBinary(lX, 1073741824);
        lY4 = secondBitY.EvaluateBitwiseBinary(lY, 1073741824);
        // Sum of the low 30 bits: its bit 30 is the carry out of those bits and is 0 or 1 on its
        // own.
        lResult = addLow.EvaluatePlus(lowBitsX.EvaluateBitwiseBinary(lX, 1073741823), lowBitsY.EvaluateBitwiseBinary(lY, 1073741823));
        // Both bit 30s set: they carry into bit 31, and bit 30 keeps lResult's own carry. So bit
        // 31 is flipped once for the carry and once for each operand's top bit. Example:
        // 0x40000000 + 0x40000000 gives lResult 0 and a result with only bit 31 set.
        if (Microsoft.JScript.Convert.ToBoolean(bothSecond.EvaluateBitwiseBinary(lX4, lY4), true))
        {
            result = carryFlipY.EvaluateBitwiseBinary(carryFlipX.EvaluateBitwiseBinary(carryFlip.EvaluateBitwiseBinary(lResult, 2147483648L), lX8), lY8);
        }
        else
        {
            // Exactly one operand has bit 30 set.
            if (Microsoft.JScript.Convert.ToBoolean(eitherSecond.EvaluateBitwiseBinary(lX4, lY4), true))
            {
                // lResult already carried into bit 30, so adding that one bit clears bit 30 and
                // carries into bit 31. XOR with 0xC0000000 does both changes at once.
                if (Microsoft.JScript.Convert.ToBoolean(resultSecond.EvaluateBitwiseBinary(lResult, 1073741824), true))
                {
                    result = overflowFlipY.EvaluateBitwiseBinary(overflowFlipX.EvaluateBitwiseBinary(overflowFlip.EvaluateBitwiseBinary(lResult, 3221225472L), lX8), lY8);
                }
                else
                {
                    // No carry into bit 30, so bit 30 simply becomes 1 and the top bits are folded
                    // in.
                    result = secondFlipY.EvaluateBitwiseBinary(secondFlipX.EvaluateBitwiseBinary(secondFlip.EvaluateBitwiseBinary(lResult, 1073741824), lX8), lY8);
                }
            }
            else
            {
                // Neither operand has bit 30: lResult's bit 30 stands as is, and only the
                // operands' top bits are XORed in.
                result = plainFlipY.EvaluateBitwiseBinary(plainFlipX.EvaluateBitwiseBinary(lResult, lX8), lY8);
            }
        }
        return result;
    }
    /// <summary>
    /// Rotates a 32-bit pattern left: (v &lt;&lt; s) | (v &gt;&gt;&gt; (32 - s)), where the
    /// unsigned right shift returns the bits pushed out at the top to the bottom. With s = 1,
    /// 0x80000001 becomes 3. The callers here pass s from 4 to 23, so both shift counts stay within
    /// 1..31.
    /// </summary>
    public virtual object rotateLeft(object lValue, object iShiftBits)
    {
        Microsoft.JScript.BitwiseBinary shiftLeft = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.LeftShift);
        Microsoft.JScript.NumericBinary remaining = new Microsoft.JScript.NumericBinary((int)Microsoft.JScript.JSToken.Minus);
        Microsoft.JScript.BitwiseBinary shiftRight = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.UnsignedRightShift);
        Microsoft.JScript.BitwiseBinary combine = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseOr);
        return combine.EvaluateBitwiseBinary(shiftLeft.EvaluateBitwiseBinary(lValue, iShiftBits), shiftRight.EvaluateBitwiseBinary(lValue, remaining.EvaluateNumericBinary(32, iShiftBits)));
    }
    /// <summary>
    /// Bitwise select: each result bit is y's bit where x has a 1 and z's bit where x has a 0.
    /// </summary>
    public virtual object F(object x, object y, object z)
    {
        Microsoft.JScript.BitwiseBinary andXY = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseAnd);
        Microsoft.JScript.NumericUnary notX = new Microsoft.JScript.NumericUnary((int)Microsoft.JScript.JSToken.BitwiseNot);
        Microsoft.JScript.BitwiseBinary andNotXZ = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseAnd);
        Microsoft.JScript.BitwiseBinary combine = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseOr);
        return combine.EvaluateBitwiseBinary(andXY.EvaluateBitwiseBinary(x, y), andNotXZ.EvaluateBitwiseBinary(notX.EvaluateUnary(x), z));
    }
    /// <summary>
    /// Select controlled by z: each result bit is x's bit where z has a 1 and y's bit where z has a
    /// 0.
    /// </summary>
    public virtual object G(object x, object y, object z)
    {
        Microsoft.JScript.BitwiseBinary andXZ = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseAnd);
        Microsoft.JScript.NumericUnary notZ = new Microsoft.JScript.NumericUnary((int)Microsoft.JScript.JSToken.BitwiseNot);
        Microsoft.JScript.BitwiseBinary andYNotZ = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseAnd);
        Microsoft.JScript.BitwiseBinary combine = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseOr);
        return combine.EvaluateBitwiseBinary(andXZ.EvaluateBitwiseBinary(x, z), andYNotZ.EvaluateBitwiseBinary(y, notZ.EvaluateUnary(z)));
    }
    /// <summary>
    /// Bitwise parity: a result bit is 1 when an odd number of the three inputs have that bit set.
    /// </summary>
    public virtual object H(object x, object y, object z)
    {
        Microsoft.JScript.BitwiseBinary xorXY = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseXor);
        Microsoft.JScript.BitwiseBinary xorZ = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseXor);
        return xorZ.EvaluateBitwiseBinary(xorXY.EvaluateBitwiseBinary(x, y), z);
    }
    /// <summary>
    /// Each result bit is y's bit flipped wherever x has a 1 or z has a 0.
    /// </summary>
    public virtual object I(object x, object y, object z)
    {
        Microsoft.JScript.NumericUnary notZ = new Microsoft.JScript.NumericUnary((int)Microsoft.JScript.JSToken.BitwiseNot);
        Microsoft.JScript.BitwiseBinary orXNotZ = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseOr);
        Microsoft.JScript.BitwiseBinary xorY = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseXor);
        return xorY.EvaluateBitwiseBinary(y, orXNotZ.EvaluateBitwiseBinary(x, notZ.EvaluateUnary(z)));
    }
    /// <summary>
    /// Chains the helpers. MD5 of the password gives 16 signed bytes, which encode turns into a
    /// 24-character string ending in '=='. md5Hex is then applied four times in a row, each pass
    /// hashing the previous 32-character hex string. The returned value is the last of these
    /// lowercase hex strings.
    /// </summary>
    public virtual object draledex_encode(object password)
    {
        object hashed = this.md5Hex(this.md5Hex(this.md5Hex(this.encode(this.md5(password)))));
        return this.md5Hex(hashed);
    }
    /// <summary>
    /// Initialize has an empty body, so a new instance holds a null engine until GetEngine is first
    /// called.
    /// </summary>
    public DraleDex()
    {
        this.Initialize();
    }
    /// <summary>
    /// Creates an engine for this type on the first request and returns the cached one afterwards.
    /// The conversions and late-bound calls in the methods above obtain their engine here.
    /// </summary>
    Microsoft.JScript.Vsa.VsaEngine Microsoft.JScript.INeedEngine.GetEngine()
    {
        if ((this.engine == null))
        {
            this.engine = Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(DraleDex).TypeHandle);
        }
        return this.engine;
    }
    /// <summary>
    /// Replaces the cached engine. Passing null makes the next GetEngine call create a new one.
    /// </summary>
    void Microsoft.JScript.INeedEngine.SetEngine(Microsoft.JScript.Vsa.VsaEngine engine)
    {
        this.engine = engine;
    }
}
